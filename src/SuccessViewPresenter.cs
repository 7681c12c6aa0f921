using System;
using UnityEngine.SceneManagement;

/// <summary>
/// Success panel: shows the run time against the best time and offers restart, the garage or the next level.
/// </summary>
public class SuccessViewPresenter : ViewPresenterMono<SuccessViewPresenter, SuccessView>
{
    public void UpdateTime()
    {
        ViewComponent.UseTime = (int)(UnityEngine.Time.time - GameMgr.Instance.startPlayTime);
        ViewComponent.BestTime = (int) PlayerManager.Instance.player.GetBestTime(PlayerManager.Instance.player.curLevel);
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
        var viewEvent = (SuccessViewEvent) Enum.Parse(typeof(SuccessViewEvent), vv);

        switch (viewEvent)
        {
            case SuccessViewEvent.Restart:
                GameMgr.Instance.StartGame();
                break;
            case SuccessViewEvent.Menu:
                SceneManager.LoadScene(GameMgr.Instance.garageName);
                break;
            case SuccessViewEvent.Next:
                // As on the level screen: the next level loads only if SetLevel accepts it.
                if (Single<LevelManager>.Instance.SetLevel(PlayerManager.Instance.player.curLevel + 1))
                {
                    SceneManager.LoadScene(1);
                }
                break;
        }

        SoundManager.Instance.PlayAudio("click");
    }

    #endregion
}
