/*
 * Covers the level list, level selection and the fail and success panels. The player's level,
 * stars and best times are set directly, then presenters are called and clicks are scripted. Items
 * collects the UILevel entries under LevelParent, so an empty result means the list was cleared.
 * Scene changes get a 0.04 s wait before the active scene name is checked.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTests : GameTest
{
    static Player Player => PlayerManager.Instance.player;

    static UILevel[] Items() => Get<Transform>("LevelView/LevelParent").GetComponentsInChildren<UILevel>();

    [Fact]
    public void LevelListLocksUnreachedLevelsAndShowsSavedStars()
    {
        // With level 2 reached, the first two entries show no lock, and the third entry's lock is
        // its second Image, counting inactive ones.
        Player.level = 2;
        Player.SetStars(2, 1);
        // This later call with 1 must not replace the 2 already stored for level 1: the first
        // entry still shows two stars.
        Player.SetStars(1, 1);
        LevelViewPresenter.Instance.ShowPanel();
        Assert.Equal(GameState.LEVEL, GameMgr.Instance.GameState);
        Assert.Equal("1000", Text("LevelView/txtPlayerCoin"));
        var items = Items();
        // Ten entries labelled Level1 to Level10, read from the second Text in each.
        Assert.Equal(Enumerable.Range(1, 10).Select(i => "Level" + i), items.Select(i => i.GetComponentsInChildren<Text>()[1].text));
        Assert.Equal(new[] { false, false, true }, items.Take(3).Select(i => i.GetComponentsInChildren<Image>(true)[1].gameObject.activeSelf));
        Assert.Equal(2, items[0].GetComponentsInChildren<Image>().Count(i => i.name.StartsWith("imgStar")));
        // Paging with Pre then Next still leaves ten entries.
        Run("click LevelView/btnPre", "click LevelView/btnNext");
        Assert.Equal(10, Items().Length);
        Run("click LevelView/btnRate", "click LevelView/btnShare");
        Assert.Contains("GameManager.RateGame()", log.ToString());
        Assert.Contains("GameManager.ShareOther()", log.ToString());
        // Back clears the entries and returns to the car shop.
        Run("click LevelView/btnBack");
        Assert.Empty(Items());
        Assert.True(Shown("CarsView/btnNext"));
    }

    [Fact]
    public void ChoosingAReachedLevelPlaysItAndALockedOneLoadsNothing()
    {
        Player.level = 2;
        LevelViewPresenter.Instance.ShowPanel();
        // Level 3 is past the reached level, so clicking it leaves Garage loaded. Level 1 loads
        // Play0 as MISSION 1.
        Run("click LevelView/btnBg 3", "wait 0.04");
        Assert.Equal("Garage", Engine.ActiveSceneName);
        Run("click LevelView/btnBg 1", "wait 0.04");
        Assert.Equal("Play0", Engine.ActiveSceneName);
        Assert.Equal("MISSION 1", Text("GameView/txtMisson"));
        // After quitting through pause and reopening the list, its Play button starts MISSION 2
        // while the player's level is 2.
        Run("click GameView/btnPause", "click PauseView/btnShowQuit", "click PauseView/btnYesQuit", "wait 0.04");
        LevelViewPresenter.Instance.ShowPanel();
        Run("click LevelView/btnPlay", "wait 0.04");
        Assert.Equal("MISSION 2", Text("GameView/txtMisson"));
    }

    [Fact]
    public void FailAndSuccessPanelsShowTheTimesAndRestartOrLeave()
    {
        Player.level = 2;
        // The later 50 does not replace the better 42.9, and the panels show it cut down to 42.
        Player.SetBestTime(42.9f, 1);
        Player.SetBestTime(50, 1);
        Run("click MenuView/btnStart", "click MenuView/btnPlay", "click MapView/btnPlay", "wait 5.5");
        foreach (var panel in new[] { "FailView", "SuccessView" })
        {
            // Both presenters are fetched by name through reflection and dynamic, so one loop body
            // covers both. FlattenHierarchy also finds a static Instance declared on a base class.
            var type = typeof(GameMgr).Assembly.GetType(panel + "Presenter");
            dynamic presenter = type.GetProperty("Instance", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static
                | System.Reflection.BindingFlags.FlattenHierarchy).GetValue(null);
            // The log is cleared so that GamePause must come from this ShowPanel.
            log.GetStringBuilder().Clear();
            presenter.ShowPanel();
            presenter.UpdateTime();
            Assert.Contains("GameManager.GamePause()", log.ToString());
            Assert.Equal("5", Text(panel + "/txtUseTime"));
            Assert.Equal("42", Text(panel + "/txtBestTime"));
            // Restart brings back the countdown's first number, and waiting another 5.5 s gives
            // the next panel the same 5 s use time.
            Run("click " + panel + "/btnRestart", "wait 0.04");
            Assert.True(Shown("GameStart/txtThree"));
            Run("wait 5.5");
        }
        // The first Next from a success starts MISSION 2. A second Next leaves curLevel at 2 with
        // the pause button shown.
        SuccessViewPresenter.Instance.ShowPanel();
        Run("click SuccessView/btnNext", "wait 0.04");
        Assert.Equal("MISSION 2", Text("GameView/txtMisson"));
        SuccessViewPresenter.Instance.ShowPanel();
        Run("click SuccessView/btnNext", "wait 0.04");
        Assert.Equal(2, Player.curLevel);
        Assert.True(Shown("GameView/btnPause"));
        // Menu on either panel returns to the Garage scene.
        FailViewPresenter.Instance.ShowPanel();
        Run("click FailView/btnMenu", "wait 0.04");
        Assert.Equal("Garage", Engine.ActiveSceneName);
        Run("click CarsView/btnNext", "click MapView/btnPlay", "wait 0.04");
        SuccessViewPresenter.Instance.ShowPanel();
        Run("click SuccessView/btnMenu", "wait 0.04");
        Assert.Equal("Garage", Engine.ActiveSceneName);
    }
}
