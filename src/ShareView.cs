/*
 * Share dialog that forwards its five buttons as ShareViewEvent names. It switches between a QUIT
 * layout with yes and no buttons and a MORE layout without them, and every show resets it to the
 * QUIT layout.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShareView : ViewMono<ShareViewPresenter>
{

    public override void ShowPanel()
    {
        base.ShowPanel();
        // The base call activates ViewObject first, so the yes and no buttons shown next are
        // visible.
        ShowYesNo();
    }

    protected override bool HandButton(GameObject btn)
    {
        if (base.HandButton(btn))  return true;
        switch (btn.name)
        {
            case "btnLeft":
                OnSendMessage(ShareViewEvent.Left.ToString());
                break;
            case "btnRight":
                OnSendMessage(ShareViewEvent.Right.ToString());
                break;
            case "btnClose":
                OnSendMessage(ShareViewEvent.Close.ToString());
                break;
            case "btnYes":
                OnSendMessage(ShareViewEvent.Yes.ToString());
                break;
            case "btnNo":
                OnSendMessage(ShareViewEvent.No.ToString());
                break;
        }
        return true;
    }

    public void ShowYesNo()
    {
        // SetButtonActive and UpdateText silently skip any button or text name they do not find.
        SetButtonActive("btnYes", true);
        SetButtonActive("btnNo", true);    
        UpdateText("txtTitle", "QUIT");
    }

    public void HideYesNo()
    {
        SetButtonActive("btnYes", false);
        SetButtonActive("btnNo", false);
        UpdateText("txtTitle", "MORE");
    }

}
