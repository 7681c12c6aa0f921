/*
 * Runs the settings window opened from the menu and car screens. Execute toggles sound and mirrors
 * and stores the camera and control choices in SetManager. It also previews body colours on
 * CarsViewPresenter's car and restores the stored colour on close. ShowSeting copies every saved
 * setting into the controls before it shows the window. No click sound is played.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class SetViewPresenter : ViewPresenterMono<SetViewPresenter, SetView>
{
    #region Base

    protected override void Execute(string vv, object o)
    {
        base.Execute(vv, o);
        var viewEvent = (SetViewEvent)Enum.Parse(typeof(SetViewEvent), vv);

        switch (viewEvent)
        {
            case SetViewEvent.Sound:
                // Muting flips the flag and the label. PlayBGM is then called so the music
                // reflects the new setting.
                SetManager.Instance.Mute = !SetManager.Instance.Mute;
                ViewComponent.UpdateSound(SetManager.Instance.Mute ? "Off" : "On");
                SoundManager.Instance.PlayBGM();
                break;

            case SetViewEvent.Mirrors:

                // Only the flag and its label change here. Unlike the pause panel, nothing calls
                // SetUseMirrors.
                SetManager.Instance.UseMirrors = !SetManager.Instance.UseMirrors;
                ViewComponent.UpdateMirrors(SetManager.Instance.UseMirrors ? "On" : "Off");
                break;
            case SetViewEvent.Color:
                var c = (Color)o;
                // The colour must be a boxed Color. It is painted on the car last shown by
                // CarsViewPresenter and kept only as currentColor, not written into the car.
                SingleMono<CarsViewPresenter>.Instance.lineCarControl.bodyMaterial.SetColor("_DiffuseColor", c);
                CarManager.Instance.currentColor = c;
                break;
            case SetViewEvent.ColorClose:
                // Closing the picker shows the current car again, which resets the paint and
                // currentColor to the car's stored colour.
                SingleMono<CarsViewPresenter>.Instance.ShowCurrCar();
                break;
            case SetViewEvent.SetClose:
                break;
            case SetViewEvent.CameraChange:
                // The camera and control choices are only stored here. The pause panel is what
                // applies them during a race.
                SetManager.Instance.CameraPoint = (int)o;

                break;
            case SetViewEvent.ControlChange:
                SetManager.Instance.ControlType = (int)o;
                break;

            default:
                break;
        }
    }


    #endregion

    public void BtnSound()
    {

    }

    public override void ShowPanel()
    {
        base.ShowPanel();
    }

    public void ShowSeting()
    {
        ViewComponent.UpdateSound(SetManager.Instance.Mute ? "Off" : "On");
        ViewComponent.UpdateMirrors(SetManager.Instance.UseMirrors ? "On" : "Off");
        ViewComponent.dropCamera.value = SetManager.Instance.CameraPoint;
        ViewComponent.dropControl.value = SetManager.Instance.ControlType;
        // The slider is filled from the saved music volume, just like the other controls are
        // filled from SetManager.
        ViewComponent.slider.value = SetManager.Instance.BgmVolume;
        
        ViewComponent.ShowOrHideSetWindow(true);
    }
}
