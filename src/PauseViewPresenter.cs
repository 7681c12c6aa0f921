/*
 * Runs the in-race pause panel. ShowPanel sets the PAUSE state, reapplies the saved controller,
 * fills the sound, mirror, camera and control settings and the race stats, and then pauses through
 * GameManager. Execute toggles or stores settings in SetManager and applies them at once through
 * GameMgr and InputSystem. Resume goes back through GameViewPresenter, which restores the PLAY
 * state.
 */
using System;
using UnityEngine.SceneManagement;

public class PauseViewPresenter : ViewPresenterMono<PauseViewPresenter, PauseView>
{
    #region Base

    protected override void Execute(string vv, object o)
    {
        base.Execute(vv, o);
        var viewEvent = (PauseViewEvent) Enum.Parse(typeof(PauseViewEvent), vv);

        switch (viewEvent)
        {
            case PauseViewEvent.Menu:
                // The garage scene is loaded by name from GameMgr, and then GameManager.ExitMenu
                // is called.
                SceneManager.LoadScene(GameMgr.Instance.garageName);
                GameManager.ExitMenu();
                break;
            case PauseViewEvent.Restart:
                // Restart reloads the active scene by its name.
                SceneManager.LoadScene(SceneManager.GetActiveScene().name);
                break;
            case PauseViewEvent.Resume:
                ResumeGame();
                break;
            case PauseViewEvent.Sound:
                // The label reads "Off" when muted. PlayBGM is called after the flag changes so
                // the music follows the new mute setting.
                SetManager.Instance.Mute = !SetManager.Instance.Mute;
                ViewComponent.UpdateSound(SetManager.Instance.Mute ? "Off" : "On");
                SoundManager.Instance.PlayBGM();
                break;

            case PauseViewEvent.Mirrors:
                SetManager.Instance.UseMirrors = !SetManager.Instance.UseMirrors;
                ViewComponent.UpdateMirrors(SetManager.Instance.UseMirrors ? "On" : "Off");
                SetManager.Instance.SetUseMirrors(SetManager.Instance.UseMirrors);
                break;
            case PauseViewEvent.CameraChange:
                // The dropdown index must be a boxed int. It is saved as the preferred camera and
                // applied straight away.
                var camIndex = (int) o;
                SetManager.Instance.CameraPoint = camIndex;
                SetDefCamera(camIndex);

                break;
            case PauseViewEvent.ControlChange:
                // The new control type is saved first, because SetDefController reads it back from
                // SetManager.
                SetManager.Instance.ControlType = (int) o;
                SetDefController();
                break;

            default:
                break;
        }

        SoundManager.Instance.PlayAudio("click");
    }

   

    #endregion

    private void ResumeGame()
    {
        HidePanel();
        SingleMono<GameViewPresenter>.Instance.ShowPanel();
        // Time is also reset here, after GameViewPresenter.ShowPanel has already set it to 1.
        UnityEngine.Time.timeScale = 1;
    }

    public void SetDefCamera(int ty)
    {
        // Only 0, 1 and 2 reparent the camera. Any other value skips that step but is still stored
        // below, and the dropdown shows it the next time the panel opens.
        switch (ty)
        {
            case 0:
                GameMgr.Instance.SetCameraParent(0);
                break;
            case 1:
                GameMgr.Instance.SetCameraParent(1);
                break;
            case 2:
                GameMgr.Instance.SetCameraParent(2);
                break;
            default:
                break;
        }

        GameMgr.Instance.currentCameraParentIndex = ty;
    }

    public void SetDefController()
    {
        int ty = SetManager.Instance.ControlType;
        // 0 selects tilt, 1 buttons and 2 the wheel. Any other type leaves the current controller
        // as it is.
        switch (ty)
        {
            case 0:
                SetTiltController();
                break;
            case 1:
                SetButtonController();
                break;
            case 2:
                SetWheelController();
                break;
        }
    }

    private void SetMirrorsAndSound()
    {
        ViewComponent.UpdateSound(SetManager.Instance.Mute ? "Off" : "On");
        ViewComponent.UpdateMirrors(SetManager.Instance.UseMirrors ? "On" : "Off");
    }

    private void SetController(int ty)
    {
        InputSystem.inputSystem.SwitchController(ty);
    }

    private void SetTiltController()
    {
        // Tilt is the only mode that clears wheelControl. The button and wheel modes both set it.
        GameMgr.Instance.lineCarControl.wheelControl = false;
        SetController(0);
    }


    private void SetWheelController()
    {
        GameMgr.Instance.lineCarControl.wheelControl = true;
        SetController(2);
    }

    private void SetButtonController()
    {
        GameMgr.Instance.lineCarControl.wheelControl = true;
        SetController(1);
    }

    public override void ShowPanel()
    {
        base.ShowPanel();
        GameMgr.Instance.GameState = GameState.PAUSE;
        // The controller is reapplied from the saved setting each time the panel opens.
        SetDefController();
        SetMirrorsAndSound();
        ViewComponent.UpdatePauseInfo(GameMgr.Instance.score, GameMgr.Instance.distance, GameMgr.Instance.miss,
            GameMgr.Instance.highSpeedAll);
        // The dropdowns are set from the camera index GameMgr last applied and from the saved
        // control type.
        ViewComponent.dropCamera.value = GameMgr.Instance.currentCameraParentIndex;
        ViewComponent.dropControl.value = SetManager.Instance.ControlType;
        GameManager.GamePause();
    }
}
