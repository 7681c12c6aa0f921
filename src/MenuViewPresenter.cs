/*
 * Runs the main menu. InitPanel chooses between two starts: returning from a race goes straight to
 * the car panel with music and the HOME state set, and a fresh start shows the menu. Execute sends
 * menu buttons to other presenters or to GameManager and plays the click sound after each one.
 */
using System;

public class MenuViewPresenter : ViewPresenterMono<MenuViewPresenter, MenuView>
{
    protected override void InitPanel()
    {
        base.InitPanel();
        // When gameBack is set, the menu panel itself is never shown. The view's start button
        // action runs, and the car-select panel opens on top.
        if (GameMgr.Instance.gameBack)
        {
            // Music starts only if it is not already playing, so it does not restart when the
            // player comes back from a race.
            if (!SoundManager.Instance.isBGMPlaying)
            {
                SoundManager.Instance.PlayBGM("music_muscle");
            }
            GameMgr.Instance.GameState = GameState.HOME;
            UpdateCoins();
            ViewComponent.OnBtnStartClick();
            SingleMono<CarsViewPresenter>.Instance.ShowPanel();
            GameManager.GameStart();
        }
        else
        {
            ShowPanel();
        }
    }

    #region Base
    public override  void ShowPanel()
    {
        base.ShowPanel();
        ViewComponent.ShowCoins(PlayerManager.Instance.player.coins);
        // Showing the current car here sets up CarsViewPresenter's lineCarControl, even though the
        // car panel is not open yet.
        SingleMono<CarsViewPresenter>.Instance.ShowCurrCar();
        GameManager.GameStart();
    }

    protected override void Execute(string vv, object o)
    {
        base.Execute(vv, o);
        var viewEvent = (MenuViewEvent) Enum.Parse(typeof(MenuViewEvent), vv);

        switch (viewEvent)
        {
            case MenuViewEvent.Exit:
                GameManager.ExitGame();
                // Exit calls GameManager.ExitGame and then opens the share panel with its yes/no
                // prompt, whose Yes button quits the application.
                SingleMono<ShareViewPresenter>.Instance.ShowPanel();
                break;
            case MenuViewEvent.MoreGame:
                // MoreGame opens the same share panel with the yes/no prompt hidden.
                SingleMono<ShareViewPresenter>.Instance.ShowPanelAndMore();
                break;
            case MenuViewEvent.Cars:
                ViewComponent.HidePanel();
                SingleMono<CarsViewPresenter>.Instance.ShowPanel();
                break;
            case MenuViewEvent.Rate:
                GameManager.RateGame();
                break;
            case MenuViewEvent.Share:
                GameManager.ShareOther();
                break;
            case MenuViewEvent.Rank:
                GameManager.ShowLeaderboardsRequested(PlayerManager.Instance.player.Score, 1);
                break;
            case MenuViewEvent.Level:
                GameManager.ShowAchievementsRequested(PlayerManager.Instance.player.Score);
                break;
            case MenuViewEvent.Set:
                SingleMono<SetViewPresenter>.Instance.ShowSeting();
                break;
            case MenuViewEvent.FreeCoins:
                GameManager.GetFreeCoint();
                break;
            case MenuViewEvent.Game1:
                GameManager.OpenDownload("com.example.shootergame");
                break;
            case MenuViewEvent.Play:
                HidePanel();
                SingleMono<MapViewPresenter>.Instance.ShowPanel();
                break;
        }

        SoundManager.Instance.PlayAudio("click");
    }
    #endregion

    public void GooglePlayShow()
    {
        ViewComponent.OnBtnGooglePlay();
    }

    public void UpdateCoins()
    {
        ViewComponent.ShowCoins(PlayerManager.Instance.player.coins);
    }

}
