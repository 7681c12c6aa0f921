/*
 * Turns the driving HUD's buttons into input and camera actions. Execute parses each view message
 * into a GameViewEvent and sends held-button states to InputSystem, camera changes to
 * CameraManager/GameMgr, and Pause to PauseViewPresenter. ShowPanel is the way back into play: it
 * sets the PLAY state and unfreezes time.
 */
using System;

public class GameViewPresenter : ViewPresenterMono<GameViewPresenter, GameView>
{
    protected override void InitPanel()
    {
        base.InitPanel();
    }
    #region Base

    protected override void Execute(string vv, object o)
    {
        base.Execute(vv, o);
        var viewEvent = (GameViewEvent) Enum.Parse(typeof(GameViewEvent), vv);

        switch (viewEvent)
        {
            case GameViewEvent.Left:
                // The steering, brake, throttle, full and horn payloads go through
                // bool.Parse(o.ToString()), so they may arrive as a boxed bool or as a
                // "True"/"False" string in any letter case.
                UseLeftController(bool.Parse(o.ToString()));
                break;
            case GameViewEvent.Right:
                UseRightController(bool.Parse(o.ToString()));
                break;
            case GameViewEvent.Brake:
                SetBrakeState(bool.Parse(o.ToString()));
                break;
            case GameViewEvent.Throttle:
                SetThrottle(bool.Parse(o.ToString()));
                break;
            case GameViewEvent.ToggleReversing:
                InputSystem.inputSystem.ToggleReversing();
                break;
            case GameViewEvent.Pause:
                HidePanel();
                SingleMono<PauseViewPresenter>.Instance.ShowPanel();
                break;
            case GameViewEvent.NextCam:
                // The payload's text must match a CameraType name, or Enum.Parse throws.
                var camType = (CameraType)Enum.Parse(typeof(CameraType), o.ToString());
                UpdateCamIndex(camType);
                break;
            case GameViewEvent.Full:
                UseFull(bool.Parse(o.ToString()));
                break;
            case GameViewEvent.Horn:
                if (bool.Parse(o.ToString()))
                {
                    SoundManager.Instance.PlayAudio("Car_Horn2");
                }
                break;
            case GameViewEvent.ChangeCamera:
                // Unlike the other events, this one casts the payload directly, so it must be a
                // boxed bool and not a string.
                if ((bool) o)
                {
                    GameMgr.Instance.SetCameraParent();
                }

                break;
        }

        // Only Pause and NextCam click. Held driving buttons fire often and stay silent.
        if (viewEvent == GameViewEvent.Pause || viewEvent == GameViewEvent.NextCam)
        {
            SoundManager.Instance.PlayAudio("click");
        }
    }

    #endregion

    private void UseFull(bool flag)
    {
        // The flag is stored on GameMgr before CarFull runs, so GameMgr has the new value when it
        // reacts.
        GameMgr.Instance.useFull = flag;
        GameMgr.Instance.CarFull(flag);
    }

    private void UseRightController(bool flag)
    {
        InputSystem.inputSystem.right = flag;
    }

    private void UseLeftController(bool flag)
    {
        InputSystem.inputSystem.left = flag;
    }

    public void SetBrakeState(bool flag)
    {
      UnityEngine.Debug.Log(0);
        InputSystem.inputSystem.Brake(flag);
    }

    public void SetThrottle(bool flag)
    {
        InputSystem.inputSystem.Accel(flag);
    }

    private void UpdateCamIndex(CameraType camType)
    {
        CameraManager.cameraManager.ActivateCam(camType);
        ViewComponent.SetCamState(camType);
    }

    public void UpdateMissonNum(int num)
    {
        ViewComponent.SetMissonNumber(num);
    }

    public override void ShowPanel()
    {
        base.ShowPanel();
        GameMgr.Instance.GameState = GameState.PLAY;
        // Time is restored to normal speed here because returning from the pause panel comes
        // through ShowPanel.
        UnityEngine.Time.timeScale = 1;
        // The mission number shown is the player's current level.
        UpdateMissonNum(PlayerManager.Instance.player.curLevel);
    }

    public void UpdateFull(float f)
    {
        ViewComponent.UpdateImgFull(f);
    }
}
