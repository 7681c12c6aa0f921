/*
 * Runs the race-over panel. Execute sends restart, menu, free coins and the leaderboard,
 * achievement, rate and share buttons to GameMgr or GameManager, and UpdateOverInfo passes the
 * final results to the view. Unknown events are ignored, and no click sound is played.
 */
using System;
using UnityEngine.SceneManagement;

public class OverViewPresenter : ViewPresenterMono<OverViewPresenter, OverView>
{
    #region Base


    protected override void Execute(string vv, object o)
    {
        base.Execute(vv, o);
        var viewEvent = (OverViewEvent)Enum.Parse(typeof(OverViewEvent), vv);

        switch (viewEvent)
        {
            case OverViewEvent.Restart:
                GameMgr.Instance.StartGame();
                break;
            case OverViewEvent.Menu:
                // Going to the menu loads build scene 0 first and then calls GameManager.ExitGame.
                SceneManager.LoadScene(0);
                GameManager.ExitGame();
                break;
            case OverViewEvent.Free:
                WatchVideo();
                break;
            case OverViewEvent.Cancel:
                // Cancel only changes the cancel button through the view and leaves game state as
                // it is.
                ViewComponent.btnCancelActive();
                break;
            case OverViewEvent.Rank:
                GameManager.ShowLeaderboardsRequested(PlayerManager.Instance.player.Score, 1);
                break;
            case OverViewEvent.Achievement:
                GameManager.ShowAchievementsRequested(PlayerManager.Instance.player.Score);
                break;
            case OverViewEvent.Rate:
                GameManager.RateGame();
                break;
            case OverViewEvent.Share:
                GameManager.ShareOther();
                break;
            default:
                break;
        }
    }


    #endregion




    public void WatchVideo()
    {
                // The free button leads to GameManager.GetFreeCoint, the same call the car, menu
                // and map screens use.
                GameManager.GetFreeCoint();
    }

    public void UpdateOverInfo(UnityEngine.Sprite sp, int score, int coins, int hightScore, float dis, float miss,
        float highspeed)
    {
        // The values pass through in the order the view expects: sprite, score, coins, high score,
        // distance, miss count and high speed.
        ViewComponent.UpdateOverInfo(sp, score, coins, hightScore, dis, miss, highspeed);
    }
}
