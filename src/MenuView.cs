/*
 * Main menu that first shows only a start button, then on start reveals the top and bottom bars by
 * tweening them in from off screen, and forwards the remaining buttons to the presenter as
 * MenuViewEvent names. It also runs a local Google Play popup by tweening an overlay's color and a
 * window's position between rest values captured in Start. ShowPanel and HidePanel here only
 * toggle the bars and the play button and never touch ViewObject, so the panel root stays active.
 */
using UnityEngine;
using UnityEngine.UI;

public class MenuView : ViewMono<MenuViewPresenter>
{

    /// <summary>
    /// Rest color of the popup overlay, read in Start and used as the opaque end of its fade.
    /// </summary>
    Color imgGooglePlayColor;
    public Vector3 imgGoogleWindowPos;
    void Start()
    {
        imgGooglePlayColor = ImgDict["imgGooglePlay"].color;
        imgGoogleWindowPos = ImgDict["imgGoogleWindow"].rectTransform.position;
    }

    protected override void InitPanel()
    {
        base.InitPanel();
        // Entering the menu resets game time to normal speed, since the pause and game-over
        // screens set timeScale to 0.
        Time.timeScale = 1;
    }

    public override void HidePanel()
    {
        ImgDict["imgBottom"].gameObject.SetActive(false);
        ButtonDict["btnPlay"].gameObject.SetActive(false);
        ImgDict["imgTop"].gameObject.SetActive(false);
    }


    public override void ShowPanel()
    {
        // If btnStart is still active, the player has not pressed start yet, so the bars stay
        // hidden.
        if (ButtonDict["btnStart"].gameObject.activeSelf)
        {
            ImgDict["imgBottom"].gameObject.SetActive(false);
            ButtonDict["btnPlay"].gameObject.SetActive(false);
            ImgDict["imgTop"].gameObject.SetActive(false);
        }
        else
        {
            ImgDict["imgBottom"].gameObject.SetActive(true);
            ButtonDict["btnPlay"].gameObject.SetActive(true);
            ImgDict["imgTop"].gameObject.SetActive(true);
        }
    }

    public void ShowCoins(int coins)
    {
        this.TextDict["txtCoins"].text = coins.ToString();
    }

    protected override bool HandButton(GameObject btn)
    {
        if (base.HandButton(btn))  return true;
        switch (btn.name)
        {
            case "btnMore":
                OnSendMessage(MenuViewEvent.MoreGame.ToString());
                break;
            case "btnPlay":
                OnSendMessage(MenuViewEvent.Play.ToString());
                break;
            case "btnCars":
                OnSendMessage(MenuViewEvent.Cars.ToString());
                break;
            case "btnExit":
                OnSendMessage(MenuViewEvent.Exit.ToString());
                break;
            case "btnRate":
                OnSendMessage(MenuViewEvent.Rate.ToString());
                break;
            case "btnShare":
                OnSendMessage(MenuViewEvent.Share.ToString());
                break;
            case "btnGetFree":
                OnSendMessage(MenuViewEvent.FreeCoins.ToString());
                break;
            case "btnRank":
                OnSendMessage(MenuViewEvent.Rank.ToString());
                break;
            case "btnLevel":
                OnSendMessage(MenuViewEvent.Level.ToString());
                break;
            case "btnSet":
                OnSendMessage(MenuViewEvent.Set.ToString());
                break;
            case "btnLeft":
                OnSendMessage(MenuViewEvent.Game1.ToString());
                break;
            case "btnGooglePlay":
                OnBtnGooglePlay();
                break;
            case "btnGooglePlayClose":
                OnBtnGooglePlayClose();
                break;
            case "btnStart":
                this.OnBtnStartClick();
                // Only this case plays a click sound in this view.
                SoundManager.Instance.PlayAudio("click");
                break;
        }
        return true;
    }

    public void OnBtnStartClick()
    {
        GarageCamera.Instance.SetParent();
        ButtonDict["btnStart"].gameObject.SetActive(false);
        // With the start button hidden, ShowPanel shows btnPlay and both bars.
        ShowPanel();
        // Example: a top bar at y 900 with height 120 gives an off-screen point at y 1020. The
        // tween is given that point and then the current position, and the bottom bar mirrors this
        // below.
        Vector3 nextPos = new Vector3(ImgDict["imgTop"].rectTransform.position.x, ImgDict["imgTop"].rectTransform.position.y + ImgDict["imgTop"].rectTransform.sizeDelta.y, 0); //Y轴加上界面高度,移出屏幕
        UIAnimation.Instance.TransfromPosition(ImgDict["imgTop"].rectTransform, nextPos, ImgDict["imgTop"].rectTransform.position, 0.2f, 0);
        Vector3 nextPos2 = new Vector3(ImgDict["imgBottom"].rectTransform.position.x, ImgDict["imgBottom"].rectTransform.position.y - ImgDict["imgBottom"].rectTransform.sizeDelta.y, 0); //Y轴减去界面高度,移出屏幕
        UIAnimation.Instance.TransfromPosition(ImgDict["imgBottom"].rectTransform, nextPos2, ImgDict["imgBottom"].rectTransform.position, 0.2f, 0);
    }
    //弹出谷歌信息
    public void OnBtnGooglePlay()
    {
        // Turning raycastTarget on lets the overlay catch clicks while the popup is open; Close
        // turns it back off.
        ImgDict["imgGooglePlay"].raycastTarget = true;
        Color nextColor = new Color(0, 0, 0, 0);
        UIAnimation.Instance.TransfromColor(ImgDict["imgGooglePlay"], nextColor, imgGooglePlayColor, 0.2f, 0.1f);
        // The window's hidden spot sits below its rest position by the overlay's height, not the
        // window's own.
        Vector3 pos = new Vector3(imgGoogleWindowPos.x, imgGoogleWindowPos.y - ImgDict["imgGooglePlay"].rectTransform.sizeDelta.y, 0);
        UIAnimation.Instance.TransfromPosition(ImgDict["imgGoogleWindow"].rectTransform, pos, imgGoogleWindowPos, 0.3f, 0);
    }
    //关闭弹出谷歌信息
    public void OnBtnGooglePlayClose()
    {
        ImgDict["imgGooglePlay"].raycastTarget = false;
        Color nextColor = new Color(0, 0, 0, 0);
        // Close passes the same colors and positions as Open, in reverse order.
        UIAnimation.Instance.TransfromColor(ImgDict["imgGooglePlay"], imgGooglePlayColor, nextColor, 0.2f, 0.1f);
        Vector3 pos = new Vector3(imgGoogleWindowPos.x, imgGoogleWindowPos.y - ImgDict["imgGooglePlay"].rectTransform.sizeDelta.y, 0);
        UIAnimation.Instance.TransfromPosition(ImgDict["imgGoogleWindow"].rectTransform, imgGoogleWindowPos, pos, 0.3f, 0);
    }
}
