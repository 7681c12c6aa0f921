/*
 * Runs level selection. Execute parses the view's messages, steps through pages that LevelManager
 * supplies, and starts a level by loading scene index 1 once LevelManager accepts it.
 */
using System;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

public class LevelViewPresenter : ViewPresenterMono<LevelViewPresenter, LevelView>
{
    #region Base

    protected override void Execute(string vv, object o)
    {
        base.Execute(vv, o);
        var viewEvent = (LevelViewEvent) Enum.Parse(typeof(LevelViewEvent), vv);
        switch (viewEvent)
        {
            case LevelViewEvent.Back:
                HidePanel();
                SingleMono<CarsViewPresenter>.Instance.ShowPanel();
                break;
            case LevelViewEvent.Pre:
                ShowPreLevelPage();
                break;
            case LevelViewEvent.Next:
                ShowNextLevelPage();
                break;
            case LevelViewEvent.Play:
                PlayGame();
                break;
            case LevelViewEvent.Level:
                // The Level payload's text must be an integer, or int.Parse throws. Play uses the
                // default level 0 instead.
                PlayGame(int.Parse(o.ToString()));
                break;

            case LevelViewEvent.Rate:
                GameManager.RateGame();
                break;
            case LevelViewEvent.Share:
                GameManager.ShareOther();
                break;
        }

        SoundManager.Instance.PlayAudio("click");
    }

    #endregion

    public void PlayGame(int lev = 0)
    {
        // The scene loads only if SetLevel accepts the number. A rejected level leaves this panel
        // as it is.
        if (Single<LevelManager>.Instance.SetLevel(lev))
        {
            SceneManager.LoadScene(1);
        }
    }


    public void ShowDefLevelPage()
    {
        var levelList = Single<LevelManager>.Instance.PageLevels();
        // A null or empty page is not drawn, so the list stays as it was.
        if (levelList == null || levelList.Count <= 0)
        {
            return;
        }

        ShowLevel(levelList);
    }

    public void ShowPreLevelPage()
    {
        var levelList = Single<LevelManager>.Instance.PrePageLevels();
        // At the first or last page, the null or empty result leaves the current page shown.
        // ShowNextLevelPage works the same way.
        if (levelList == null || levelList.Count <= 0) return;

        ShowLevel(levelList);
    }

    private void ShowLevel(List<Level> list)
    {
        ViewComponent.InitLevel(list);
    }

    public void ShowNextLevelPage()
    {
        var levelList = Single<LevelManager>.Instance.NextPageLevels();
        if (levelList == null || levelList.Count <= 0) return;

        ShowLevel(levelList);
    }

    public override void ShowPanel()
    {
        base.ShowPanel();
        GameMgr.Instance.GameState = GameState.LEVEL;
        // Every time the panel opens, the level list goes back to LevelManager's default page.
        ShowDefLevelPage();
        UpdateCoin();
    }

    private void UpdateCoin()
    {
        ViewComponent.UpdatePlayerCoin(PlayerManager.Instance.player.coins);
    }
}
