/*
 * Drives the garage scene with scripted clicks, waits, drags and restarts, then checks UI text,
 * visibility, transforms, saved player data and the GameManager calls written to the shared log.
 * Most tests begin by clicking MenuView/btnStart, and OpenCars adds the Cars click to reach the
 * car shop. Many tests set Player.coins or Player.Score directly before clicking, so prices can be
 * traced against a known balance. Tests that call Restart then read state back through the
 * managers, which shows whether an applied change was saved.
 */
using UnityEngine;
using Xunit;

public class GarageTests : GameTest
{
    /// <summary>
    /// Expression-bodied, so each read goes back through PlayerManager.Instance and picks up
    /// whatever player it holds after a Restart.
    /// </summary>
    static Player Player => PlayerManager.Instance.player;
    static Car CurrentCar => CarManager.Instance.currentCar;

    /// <summary>
    /// Start is clicked before Cars; the first test shows that the Start click hides btnStart and
    /// brings up the rest of the menu.
    /// </summary>
    void OpenCars() => Run("click MenuView/btnStart", "click MenuView/btnCars");

    [Fact]
    public void StartShowsPlaySlidesTheBarsInAndMovesTheCamera()
    {
        // The top bar's RectTransform is taken before the click so its height can be sampled
        // partway through the slide.
        var top = Get<UnityEngine.UI.Image>("MenuView/imgTop").rectTransform;
        Run("click MenuView/btnStart");
        Assert.False(Shown("MenuView/btnStart"));
        Assert.True(Shown("MenuView/btnPlay") && Shown("MenuView/imgBottom"));
        // Right after the click the bar is still at 1380. At 0.1 s it must be strictly between
        // 1181 and 1379, and by 0.3 s it has settled at 1180, so the slide ends between 0.1 and
        // 0.3 s.
        Assert.Equal(1380, top.position.y, 1);
        Run("wait 0.1");
        Assert.InRange(top.position.y, 1181, 1379);
        Run("wait 0.2");
        Assert.Equal(1180, top.position.y, 1);
        // The garage camera sits under CameraConiner1, and its distance to that parent must shrink
        // over the next second.
        var camera = GarageCamera.Instance.transform;
        Assert.Equal("CameraConiner1", camera.parent.name);
        float far = Vector3.Distance(camera.position, camera.parent.position);
        Run("wait 1");
        Assert.True(Vector3.Distance(camera.position, camera.parent.position) < far);
    }

    [Fact]
    public void SdkButtonsLogTheirCallsAndPlayTheClick()
    {
        // A score of 1200 is what the leaderboard and achievement calls must carry in the log
        // below.
        Player.Score = 1200;
        Run("click MenuView/btnStart");
        foreach (var button in new[] { "MenuView/btnRate", "MenuView/btnShare", "MenuView/btnRank", "MenuView/btnLevel",
                     "MenuView/btnGetFree", "MenuView/btnLeft", "CarsView/btnGame" })
        {
            // Stopping the effect source first means isPlaying afterwards can only come from this
            // button's click sound.
            SoundManager.Instance.effectSource.Stop();
            // CarsView/btnGame is only reachable in the car shop, so CarsView is opened for that
            // entry first.
            if (button.StartsWith("CarsView")) Run("click MenuView/btnCars");
            Run("click " + button);
            Assert.True(SoundManager.Instance.effectSource.isPlaying, button);
            Assert.Equal("click", SoundManager.Instance.effectSource.clip.name);
        }
        // Each button is verified by its exact logged call, arguments included, such as the 1200
        // score set above.
        foreach (var call in new[] { "RateGame()", "ShareOther()", "ShowLeaderboardsRequested(1200, 1)", "ShowAchievementsRequested(1200)",
                     "GetFreeCoint()", "OpenDownload(\"com.example.shootergame\")" })
            Assert.Contains("GameManager." + call, log.ToString());
        // Coins stay at 1000, so none of these buttons credits or spends coins here, GetFreeCoint
        // included.
        Assert.Equal(1000, Player.coins);
    }

    [Fact]
    public void CarsBrowseBothWaysAndWrapRound()
    {
        OpenCars();
        // Pre from the first car wraps to id 5, whose price, stats and speed fill of 0.75 are
        // shown. A Buy button and no Color button are shown for it.
        Run("click CarsView/btnPreCar");
        Assert.Equal(5, CurrentCar.id);
        Assert.Equal("30000", Text("CarsView/txtCarCoin"));
        Assert.Equal("150", Text("CarsView/txtMaxSpeed"));
        Assert.Equal("5.5", Text("CarsView/txtAcc"));
        Assert.Equal(0.75f, Get<UnityEngine.UI.Image>("CarsView/imgSpeed").fillAmount);
        Assert.True(Shown("CarsView/btnBuyCar"));
        Assert.False(Shown("CarsView/btnColor"));
        // The preview model is the prefab clone that matches the selected car id.
        Assert.Equal("CarOK5(Clone)", CarsViewPresenter.Instance.lineCarControl.name);
        // Next from id 5 wraps back to id 0, which shows Color and an upgrade price of 600.
        Run("click CarsView/btnNextCar");
        Assert.Equal(0, CurrentCar.id);
        Assert.Equal("3", Text("CarsView/txtAcc"));
        Assert.Equal("600", Text("CarsView/txtSpeedUpCoins"));
        Assert.True(Shown("CarsView/btnColor"));
        // One more Next reaches the car priced 4000, the one the buying test purchases.
        Run("click CarsView/btnNextCar");
        Assert.Equal("4000", Text("CarsView/txtCarCoin"));
    }

    [Fact]
    public void BuyingACarTakesItsPriceOnlyWhenCoinsCoverIt()
    {
        OpenCars();
        // The second car costs 4000 and the player holds less, so Buy shows the shortage tip and
        // the car stays locked.
        Run("click CarsView/btnNextCar", "click CarsView/btnBuyCar");
        Assert.Equal("NOT Enough Coins", Text("TipView/txtMessage"));
        Assert.True(CurrentCar.Locked);
        // Exactly the price is enough: 4000 coins buy the car, leaving 0 and hiding Buy.
        Player.coins = 4000;
        Run("click CarsView/btnBuyCar");
        Assert.Equal("Unlock Success", Text("TipView/txtMessage"));
        Assert.False(CurrentCar.Locked);
        Assert.Equal("0", Text("CarsView/txtPlayerCoin"));
        Assert.False(Shown("CarsView/btnBuyCar"));
        // The tip hides itself within two seconds.
        Run("wait 2");
        Assert.False(Shown("TipView/txtMessage"));
    }

    [Fact]
    public void EachUpgradeCostsAThousandUpToLevelThree()
    {
        OpenCars();
        // With 500 coins a 1000 upgrade is refused and the speed level stays 0.
        Player.coins = 500;
        // Every upgrade attempt in this test is a btnUp click followed by the stat's own button.
        Run("click CarsView/btnUp", "click CarsView/btnUpSpeed");
        Assert.Equal("NOT Enough Coins", Text("TipView/txtMessage"));
        Assert.Equal(0, CurrentCar.SpeedLevel);
        // 12500 covers twelve upgrades at 1000 each (four stats times three levels), leaving the
        // 500 checked at the end. Each stat's fourth press must be refused as Highest Level
        // without charging.
        Player.coins = 12500;
        string[] stats = { "Speed", "Brake", "Fuel", "Acc" }, texts = { "txtMaxSpeed", "txtBrake", "txtMaxFuel", "txtAcc" };
        // The text each stat shows at level three, in the same order as stats and texts.
        string[] top = { "170", "12", "8", "6" };
        for (int i = 0; i < 4; i++)
        {
            for (int level = 1; level <= 3; level++)
            {
                Run("click CarsView/btnUp", "click CarsView/btnUp" + stats[i]);
                Assert.Equal("Upgrade Success", Text("TipView/txtMessage"));
            }
            Assert.Equal(top[i], Text("CarsView/" + texts[i]));
            Run("click CarsView/btnUp", "click CarsView/btnUp" + stats[i]);
            Assert.Equal("Highest Level", Text("TipView/txtMessage"));
        }
        Assert.Equal(500, Player.coins);
        // At the top level the acceleration upgrade price reads Max instead of a number.
        Assert.Equal("Max", Text("CarsView/txtAccUpCoins"));
    }

    [Fact]
    public void PaintPreviewsAppliesForFiveHundredAndCloseRestoresTheSavedColour()
    {
        OpenCars();
        // The body material is read once and checked through preview, close and apply.
        var body = CarsViewPresenter.Instance.lineCarControl.bodyMaterial;
        var blue = new Color(0.1f, 0.3f, 0.9f);
        // Picking swatch 6 shows blue on the material at once, before anything is paid.
        Run("click CarsView/btnColor", "click CarsView/btnColor6");
        Assert.Equal(blue, body.GetColor("_DiffuseColor"));
        // Closing without Apply puts back the saved colour, GameData.carColors[0] for this car.
        Run("click CarsView/btnColorClose");
        Assert.Equal(GameData.carColors[0], body.GetColor("_DiffuseColor"));
        // Apply before Close keeps blue as the car's colour and takes 500 from the 1000 balance.
        Run("click CarsView/btnColor", "click CarsView/btnColor6", "click CarsView/btnApplyColor", "click CarsView/btnColorClose");
        Assert.Equal(blue, CurrentCar.color);
        Assert.Equal(500, Player.coins);
        Run("click CarsView/btnSet", "click SetView/btnMirrors");
        // After Restart the stored colour and the preview's material must both be blue, so the
        // applied colour was saved and is put back on load.
        Restart();
        Assert.Equal(blue, CurrentCar.color);
        // Read through the presenter again rather than through body, so the check sees the preview
        // that exists after Restart.
        Assert.Equal(blue, CarsViewPresenter.Instance.lineCarControl.bodyMaterial.GetColor("_DiffuseColor"));
    }

    [Fact]
    public void MapScreenSelectsBuysAndPlaysOnlyUnlockedMaps()
    {
        OpenCars();
        // On the locked second car, Next is refused with the UNLOCKED tip and the map screen's
        // Play stays hidden.
        Run("click CarsView/btnNextCar", "click CarsView/btnNext");
        Assert.Equal("UNLOCKED", Text("TipView/txtMessage"));
        Assert.False(Shown("MapView/btnPlay"));
        // From car 0, Next opens the map screen: map 1 costs 20000 and map 0 has no lock button.
        Run("click CarsView/btnPreCar", "click CarsView/btnNext");
        Assert.Equal("20000", Text("MapView/txtMapPrice1"));
        Assert.False(Shown("MapView/btnLocked0"));
        var highlight = Get<UnityEngine.UI.Image>("MapView/imgMapbg").transform;
        // While map 1 is locked, clicking it leaves the highlight at x 200. After buying, the same
        // click moves it to 520.
        Run("click MapView/btnMap1");
        Assert.Equal(200, highlight.position.x);
        Run("click MapView/btnLocked1");
        Assert.Equal("NOT Enough Coins", Text("TipView/txtMessage"));
        Assert.True(MapManager.Instance.mapList[1].Locked);
        // Exactly 20000 unlocks map 1 and leaves 0 coins, which the map screen also shows.
        Player.coins = 20000;
        Run("click MapView/btnLocked1", "click MapView/btnMap1");
        Assert.False(Shown("MapView/btnLocked1"));
        Assert.Equal(520, highlight.position.x);
        Assert.Equal(0, Player.coins);
        Assert.Equal("0", Text("MapView/txtPlayerCoin"));
        // Back hides the map screen and returns to the car shop.
        Run("click MapView/btnBack");
        Assert.False(Shown("MapView/btnPlay"));
        Assert.True(Shown("CarsView/btnNext"));
        // Play with map 1 selected loads scene Play1 after a short wait and logs LoadGame.
        Run("click CarsView/btnNext", "click MapView/btnPlay", "wait 0.02");
        Assert.Equal("Play1", Engine.ActiveSceneName);
        Assert.Contains("GameManager.LoadGame()", log.ToString());
    }

    [Fact]
    public void SettingsOpenWithSavedValuesAndSaveEachChange()
    {
        // The window gets 0.3 s to animate in before its controls are read. The defaults are sound
        // On and a slider value of 0.5.
        Run("click MenuView/btnStart", "click MenuView/btnSet", "wait 0.3");
        Assert.Equal("On", Text("SetView/txtSound"));
        Assert.Equal(0.5f, Get<UnityEngine.UI.Slider>("SetView/slider").value);
        // Turning sound off also stops the background music.
        Run("click SetView/btnSound");
        Assert.Equal("Off", Text("SetView/txtSound"));
        Assert.False(SoundManager.Instance.isBGMPlaying);
        // Two more Sound clicks leave it off, three clicks in all. Then mirrors, camera 2, control
        // 1 and volume 0.8 are set before closing.
        Run("click SetView/btnSound", "click SetView/btnSound", "click SetView/btnMirrors",
            "pick SetView/dropCamera 2", "pick SetView/dropControl 1", "slide SetView/slider 0.8", "click SetView/btnClose", "wait 0.3");
        var window = Get<UnityEngine.UI.Image>("SetView/imgSet").transform;
        // Once closed, the window rests at 640 plus Screen.height.
        Assert.Equal(640 + Screen.height, window.position.y, 1);
        // After Restart every setting reads back from SetManager with the music still off.
        // Reopening from the car shop shows the same values in the controls and in the music
        // volume.
        Restart();
        Assert.True(SetManager.Instance.Mute && SetManager.Instance.UseMirrors);
        Assert.Equal(2, SetManager.Instance.CameraPoint);
        Assert.Equal(1, SetManager.Instance.ControlType);
        Assert.False(SoundManager.Instance.isBGMPlaying);
        Run("click MenuView/btnStart", "click MenuView/btnCars", "click CarsView/btnSet", "wait 0.3");
        Assert.Equal("Off", Text("SetView/txtSound"));
        Assert.Equal("On", Text("SetView/txtMirrors"));
        Assert.Equal(2, Get<UnityEngine.UI.Dropdown>("SetView/dropCamera").value);
        Assert.Equal(0.8f, Get<UnityEngine.UI.Slider>("SetView/slider").value);
        Assert.Equal(0.8f, SoundManager.Instance.BGMVolume);
    }

    [Fact]
    public void MoreShowsNoYesNoFromMenuAndCarShopAndExitAsksBeforeQuitting()
    {
        // More opens ShareView titled MORE with no Yes button. Its Right button logs OpenDownload
        // and Close hides the view.
        Run("click MenuView/btnStart", "click MenuView/btnMore");
        Assert.Equal("MORE", Text("ShareView/txtTitle"));
        Assert.False(Shown("ShareView/btnYes"));
        Run("click ShareView/btnRight", "click ShareView/btnClose");
        Assert.Contains("GameManager.OpenDownload(\"com.example.chasegame\")", log.ToString());
        Assert.False(Shown("ShareView/txtTitle"));
        // Exit logs ExitGame and reuses ShareView as a QUIT prompt. No leaves QuitRequested false,
        // and only Yes sets it.
        Run("click MenuView/btnExit");
        Assert.Contains("GameManager.ExitGame()", log.ToString());
        Assert.Equal("QUIT", Text("ShareView/txtTitle"));
        Run("click ShareView/btnNo");
        Assert.False(Engine.QuitRequested || Shown("ShareView/btnYes"));
        Run("click MenuView/btnExit", "click ShareView/btnYes");
        Assert.True(Engine.QuitRequested);
        // The car shop's More button opens the same view in its MORE form.
        Run("click MenuView/btnCars", "click CarsView/btnMore");
        Assert.Equal("MORE", Text("ShareView/txtTitle"));
        Assert.False(Shown("ShareView/btnYes"));
    }

    [Fact]
    public void FlushedSavesSurviveARestart()
    {
        OpenCars();
        // 30000 pays for one brake upgrade (1000), map 1 (20000) and car 1 (4000), leaving the
        // 5000 checked after Restart.
        Player.coins = 30000;
        Run("click CarsView/btnUp", "click CarsView/btnUpBrake", "click CarsView/btnNext", "click MapView/btnLocked1",
            "click MapView/btnBack", "click CarsView/btnNextCar", "click CarsView/btnBuyCar");
        // Restart reloads player, car and map data, so each purchase and upgrade must already have
        // been saved.
        Restart();
        Assert.Equal(5000, Player.coins);
        Assert.False(CarManager.Instance.carList[1].Locked);
        Assert.Equal(1, CarManager.Instance.carList[0].BrakeLevel);
        Assert.False(MapManager.Instance.mapList[1].Locked);
    }

    [Fact]
    public void DragOrbitsTheCameraWithinItsTiltLimitsAndCoasts()
    {
        // The rotator turns its own transform for yaw and its child son for pitch, as the asserts
        // below read them.
        var spin = Get<CarmeraContainerRotate>("CameraRotate/CameraRotate");
        // A sideways drag yaws at once, and the rotation keeps going for the next 0.5 s after
        // release.
        Run("drag 100 0");
        float yaw = spin.transform.eulerAngles.y;
        Assert.True(yaw > 0);
        Run("wait 0.5");
        Assert.True(spin.transform.eulerAngles.y > yaw);
        // Very long vertical drags clamp pitch at max when dragging up and at min when dragging
        // down, once 5 s have passed.
        Run("drag 0 -3000", "wait 5");
        Assert.Equal(spin.max, spin.son.localEulerAngles.x, 1);
        Run("drag 0 3000", "wait 5");
        Assert.Equal(spin.min, spin.son.localEulerAngles.x, 1);
    }
}
