/*
 * Settings window that slides in from above and back out. It forwards sound, mirrors,
 * transmission, close and dropdown changes to the presenter as SetViewEvent names. The music
 * volume slider writes straight to SoundManager without going through the presenter.
 */
using UnityEngine;
using UnityEngine.UI;

public class SetView : ViewMono<SetViewPresenter>
{
    public Dropdown dropCamera;
    public Dropdown dropControl;

    public Slider slider;

    private Vector3 setPos;

    protected override void Awake()
    {
        base.Awake();
        this.dropCamera.onValueChanged = new Dropdown.DropdownEvent();
        this.dropCamera.onValueChanged.AddListener(this.DropCameraChange);

        this.dropControl.onValueChanged = new Dropdown.DropdownEvent();
        this.dropControl.onValueChanged.AddListener(this.DropControlChange);

        // As with the dropdowns, the new event replaces any Inspector listeners, so moving the
        // slider only runs SliderChange.
        this.slider.onValueChanged = new Slider.SliderEvent();
        this.slider.onValueChanged.AddListener(this.SliderChange);
    }

    private void SliderChange(float arg0)
    {
        SoundManager.Instance.BGMVolume = arg0;
    }

   void Start ()
    {
        // Rest position of the window. ShowOrHideSetWindow tweens between it and a point one
        // screen height above.
        setPos = ImgDict["imgSet"].rectTransform.position;
    }

    protected override bool HandButton(GameObject btn)
    {
        if (base.HandButton(btn))  return true;
        switch (btn.name)
        {
           case "btnSound":
             OnSendMessage(SetViewEvent.Sound.ToString());
             break;
            case "btnMirrors":
                OnSendMessage(SetViewEvent.Mirrors.ToString());
                break;
            case "btnTransmission":
                OnSendMessage(SetViewEvent.Transmission.ToString());
                break;
            case "btnClose":
                OnSendMessage(SetViewEvent.SetClose.ToString());
                // Closing also slides the window away here, besides telling the presenter.
                ShowOrHideSetWindow(false);
                break;
        }
        // The click sound plays for every button, including names not listed above. It only plays
        // when a listener is attached, because otherwise the method has already returned.
        SoundManager.Instance.PlayAudio("click");
        return true;
    }

    public void DropControlChange(int i)
    {
        OnSendMessage(SetViewEvent.ControlChange.ToString(), i);
    }

    public void DropCameraChange(int i)
    {
        OnSendMessage(SetViewEvent.CameraChange.ToString(), i);
    }
    public void UpdateSound(string str)
    {
        UpdateText("txtSound",str);
    }

    public void UpdateMirrors(string str)
    {
        UpdateText("txtMirrors",str);
    }

    public void ShowOrHideSetWindow( bool b)
    {
        // true passes the off-screen point and then the rest position; false passes them in
        // reverse order.
        if (b)
        {
            Vector3 nextPos = new Vector3(setPos.x, setPos.y + Screen.height, 0); //Y轴加上界面高度,移出屏幕
            UIAnimation.Instance.TransfromPosition(ImgDict["imgSet"].rectTransform, nextPos, setPos, 0.2f, 0);
        }
        else
        {
            Vector3 nextPos = new Vector3(setPos.x, setPos.y + Screen.height, 0); //Y轴加上界面高度,移出屏幕
            UIAnimation.Instance.TransfromPosition(ImgDict["imgSet"].rectTransform, setPos, nextPos, 0.2f, 0);
        }
    }


}
