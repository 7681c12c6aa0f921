/*
 * Pause screen that slides its panel up from below the screen on show and back down on hide,
 * stopping or restarting game time shortly after each slide. It handles quit, restart and settings
 * confirmations locally before forwarding the chosen action as a PauseViewEvent name. Dropdown
 * changes are forwarded with the selected index, and text setters let the presenter show run stats
 * and option labels.
 */
using UnityEngine;
using UnityEngine.UI;

public class PauseView : ViewMono<PauseViewPresenter>
{
    public Dropdown dropCamera;
    public Dropdown dropControl;


    protected override void Awake()
    {
        base.Awake();
        // Assigning a fresh event drops any listeners set up in the Inspector, so DropCameraChange
        // is the only handler.
        this.dropCamera.onValueChanged = new Dropdown.DropdownEvent();
        this.dropCamera.onValueChanged.AddListener(this.DropCameraChange);

        this.dropControl.onValueChanged = new Dropdown.DropdownEvent();
        this.dropControl.onValueChanged.AddListener(this.DropControlChange);
    }
    public Vector3 pausPos;
    void Start()
    {
        // Rest position of the pause panel, read once in Start. ShowPanel and HidePanel tween
        // between it and a point one screen height below.
        pausPos = ImgDict["imgPause"].rectTransform.position;

    }

    protected override bool HandButton(GameObject btn)
	{
		if (base.HandButton(btn))  return true;
		switch (btn.name)
		{
			case "btnResume":
				OnSendMessage(PauseViewEvent.Resume.ToString());
				break;
			// The Show and No buttons only toggle confirmation images here; only the Yes buttons
			// send events.
			case "btnShowQuit":
				this.ShowQuit();
				break;
			case "btnShowRestart":
				this.ShowRestart();
				break;
			case "btnShowSet":
				this.ShowSet();
				break;
			case "btnNoQuit":
				this.BtnNoQuit();
				break;
			case "btnYesQuit":
				OnSendMessage(PauseViewEvent.Menu.ToString());
				break;
			case "btnYesRestart":
				OnSendMessage(PauseViewEvent.Restart.ToString());
				break;
			case "btnNoRestart":
				this.BtnNoRestart();
				break;
		    case "btnMirrors":
		        OnSendMessage(PauseViewEvent.Mirrors.ToString());
		        break;
		    case "btnSound":
		        OnSendMessage(PauseViewEvent.Sound.ToString());
		        break;
            case "btnCloseSet":
                this.BtnCloseSet();
                break;
        }
		return true;
	}



    public void DropControlChange(int i)
    {
        OnSendMessage(PauseViewEvent.ControlChange.ToString(), i);
    }

    public void DropCameraChange(int i)
    {
        OnSendMessage(PauseViewEvent.CameraChange.ToString(), i);
    }
    public void UpdateMirrors(string str)
    {
        this.TextDict["txtMirrors"].text = str;
    }

    public void UpdateSound(string str)
    {
        this.TextDict["txtSound"].text = str;
    }

	public void ShowQuit()
	{
		this.ImgDict["imgQuit"].gameObject.SetActive(true);
	}

	public void ShowRestart()
	{
		this.ImgDict["imgRestart"].gameObject.SetActive(true);
	}

    public void ShowSet()
    {
        this.ImgDict["imgSet"].gameObject.SetActive(true);
    }

	public void BtnNoQuit()
	{
		this.ImgDict["imgQuit"].gameObject.SetActive(false);
	}

	public void BtnNoRestart()
	{
		this.ImgDict["imgRestart"].gameObject.SetActive(false);
	}

    public void BtnCloseSet()
    {
        this.ImgDict["imgSet"].gameObject.SetActive(false);
    }

	public void UpdatePauseInfo(int score,float dis,int miss,float high)
	{
		this.TextDict["txtScore"].text = score.ToString();
		// Example: a dis of 12.34 shows as 12.3KM. high gets the same one-decimal format followed
		// by SEC.
		this.TextDict["txtDistance"].text = dis.ToString("0.0") + "KM";
		this.TextDict["txtMiss"].text = miss.ToString();
		this.TextDict["txtHightSpeed"].text = high.ToString("0.0") + "SEC";
	}

    public override void ShowPanel()
    { 
        // Neither ShowPanel nor HidePanel calls the base, so ViewObject's active state is left
        // unchanged and only the panel image moves.
        Vector3 posmiss = new Vector3(ImgDict["imgPause"].rectTransform.position.x, -Screen.height, 0);         //Y轴减去界面高度,移出屏幕
        UIAnimation.Instance.TransfromPosition(ImgDict["imgPause"].rectTransform, posmiss, pausPos, 0.2f, 0);

        // The 0.3 second delay is longer than the 0.2 given to the tween.
        Invoke("TimeStop", 0.3f);
    }

    public override void HidePanel()
    {
        Vector3 posmiss = new Vector3(ImgDict["imgPause"].rectTransform.position.x, -Screen.height, 0);         //Y轴减去界面高度,移出屏幕
        UIAnimation.Instance.TransfromPosition(ImgDict["imgPause"].rectTransform, pausPos, posmiss, 0.2f, 0);

        Invoke("TimeStart", 0.3f);
    }
    void TimeStop()
    {
        Time.timeScale = 0;
    }
    void TimeStart()
    {
        Time.timeScale = 1;
    }
}
