/*
 * Handles the level-failed panel. Opening it pauses the game, UpdateTime fills in elapsed and best
 * times, and its buttons either restart through GameMgr or load the garage scene.
 */
using System;
using UnityEngine.SceneManagement;

public class FailViewPresenter : ViewPresenterMono<FailViewPresenter, FailView>
{
    public void UpdateTime()
    {
        // Elapsed time is seconds since startPlayTime, cut to a whole number. Example: 83.7 − 20.2
        // = 63.5, which shows as 63.
        ViewComponent.UseTime = (int)(UnityEngine.Time.time -GameMgr.Instance.startPlayTime);
        ViewComponent.BestTime  = (int) PlayerManager.Instance.player.GetBestTime(PlayerManager.Instance.player.curLevel);
    }

    #region Base

    public override void ShowPanel()
    {
        base.ShowPanel();
        GameManager.GamePause();
    }

    protected override void Execute(string vv, object o)
    {
        base.Execute(vv, o);
        var viewEvent = (FailViewEvent) Enum.Parse(typeof(FailViewEvent), vv);

        switch (viewEvent)
        {
            case FailViewEvent.Restart:
                GameMgr.Instance.StartGame();
                break;
            case FailViewEvent.Menu:
                SceneManager.LoadScene(GameMgr.Instance.garageName);
                break;

            default:
                // Any other event throws here, before the click sound plays.
                throw new ArgumentOutOfRangeException();
        }

        SoundManager.Instance.PlayAudio("click");
    }

    #endregion
}
