/*
 * Plays runs through scripted presses, tilts and waits. It checks the player car's speed,
 * position, fuel and cameras, GameMgr's score and miss counters, pooled traffic, and the coins
 * paid when a run ends. Traffic takes a CarAI0 from the pool and places it at a chosen x and z, so
 * tests can stage near misses and crashes at known lanes and distances ahead of the car. Car reads
 * GameMgr's lineCarControl on every access, so it follows the car of a restarted or new run.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class RunTests : GameTest
{
    static LineCarControl Car => GameMgr.Instance.lineCarControl;

    /// <summary>An AI car from the pool, placed on the road.</summary>
    static GameObject Traffic(float x, float z)
    {
        // The same object is what the pool lists in carAIactive, so later asserts can match it by
        // reference.
        var ai = PoolManager.Instance.GetObject("CarAI0", true);
        ai.transform.position = new Vector3(x, 0, z);
        return ai;
    }

    [Fact]
    public void RunStartsWithTheCarsColourAndStatsAndWaitsForTheCountdown()
    {
        // Speed level 1 set before the run shows up as a MaxSpeed of 130 once the car spawns.
        CarManager.Instance.currentCar.SpeedLevel = 1;
        Run("click MenuView/btnStart", "click MenuView/btnCars", "click CarsView/btnColor", "click CarsView/btnColor6",
            "click CarsView/btnApplyColor");
        // Show() has no engine entry in the garage, and it contains "engine (loop" once driving
        // starts.
        Assert.DoesNotContain("engine", Show());
        Run("click CarsView/btnNext", "click MapView/btnPlay", "wait 0.04");
        Assert.Equal("Play0", Engine.ActiveSceneName);
        Assert.Equal("MISSION 1", Text("GameView/txtMisson"));
        // The countdown starts on Three. Throttle held during it does not move the car: z is still
        // 0 at 2.9 s and only rises after One hides, between 2.9 and 3.1 s.
        Assert.True(Shown("GameStart/txtThree") && !Shown("GameStart/txtTwo"));
        Assert.Equal(130, Car.MaxSpeed);
        // The body carries the blue applied in the shop.
        Assert.Equal(new Color(0.1f, 0.3f, 0.9f), Car.bodyMaterial.GetColor("_DiffuseColor"));
        Run("press GameView/btnThrottleA", "wait 1");
        Assert.True(Shown("GameStart/txtTwo"));
        Run("wait 1.9");
        Assert.Equal(0, Car.transform.position.z);
        Assert.True(Shown("GameStart/txtOne"));
        Run("wait 0.2");
        Assert.False(Shown("GameStart/txtOne"));
        Assert.True(Car.transform.position.z > 0);
        Assert.Contains("engine (loop", Show());
    }

    [Fact]
    public void ThrottleBrakeSteeringAndReverseDriveTheCar()
    {
        StartRun();
        // Two seconds of throttle give about 60, shown cut to a whole number, in gear 2.
        Run("press GameView/btnThrottleA", "wait 2");
        float speed = Car.CurrentSpeed;
        Assert.InRange(speed, 59, 61);
        Assert.Equal(((int)speed).ToString(), Text("GameInfoView/txtCurrentSpeed"));
        Assert.Equal("2", Text("GameInfoView/txtCurrentGear"));
        // Half a second of braking takes 25 off, a rate of 50 per second, and turns the rear light
        // on.
        Run("release GameView/btnThrottleA", "press GameView/btnBrakeA", "wait 0.5");
        Assert.Equal(speed - 25, Car.CurrentSpeed, 2);
        Assert.True(Car.rearLight.activeSelf);
        // Full left tilt for 0.5 s brings the car to x -4.5 with the body yawed left, an angle
        // above 180.
        Run("release GameView/btnBrakeA", "tilt -1", "wait 0.5");
        Assert.False(Car.rearLight.activeSelf);
        Assert.Equal(-4.5f, Car.transform.position.x);
        Assert.True(Car.Body.localEulerAngles.y > 180);
        // Control type 1, chosen in the pause settings, hides the A throttle. Then 0.3 s on the
        // right steer button moves the car from -4.5 to -1.5.
        Run("tilt 0", "click GameView/btnPause", "click PauseView/btnShowSet", "pick PauseView/dropControl 1",
            "click PauseView/btnCloseSet", "click PauseView/btnResume", "press GameView/btnSteerRight", "wait 0.3");
        Assert.False(Shown("GameView/btnThrottleA"));
        Assert.Equal(-1.5f, Car.transform.position.x, 3);
        // Reversing with the G throttle makes speed negative and z fall, while the run's distance
        // stays positive.
        Run("release GameView/btnSteerRight", "click GameView/btnToggleReversing", "press GameView/btnThrottleG", "wait 2");
        Assert.True(Car.CurrentSpeed < 0);
        float z = Car.transform.position.z;
        Run("wait 0.5");
        Assert.True(Car.transform.position.z < z);
        Assert.True(GameMgr.Instance.distance > 0);
    }

    [Fact]
    public void AtEightyTheStreakShowsAndScoresOneEveryFifthOfASecond()
    {
        StartRun();
        // At 2.6 s nothing has scored. By 3.7 s the streak image is up and the score is 5, one
        // point per 0.2 s above the threshold.
        Run("press GameView/btnThrottleA", "wait 2.6");
        Assert.False(Shown("GameInfoView/imgHighSpeed"));
        Assert.Equal(0, GameMgr.Instance.score);
        Run("wait 1.1");
        Assert.True(Shown("GameInfoView/imgHighSpeed"));
        Assert.Equal(5, GameMgr.Instance.score);
        Assert.Equal("5", Text("GameInfoView/txtScore"));
        // Braking below the threshold hides the streak image again.
        Run("release GameView/btnThrottleA", "press GameView/btnBrakeA", "wait 1");
        Assert.False(Shown("GameInfoView/imgHighSpeed"));
    }

    [Fact]
    public void BoostAddsTwentyWhileFuelLastsAndEndsWhenItRunsOut()
    {
        StartRun();
        var fill = Get<UnityEngine.UI.Image>("GameView/imgFull");
        // Holding boost raises MaxSpeed from 120 to 140 and shows the flame and boost audio. After
        // 1 s the fuel bar reads 0.15.
        Run("press GameView/btnFull", "wait 1");
        Assert.Equal(140, Car.MaxSpeed);
        Assert.True(Car.flame.activeSelf && Car.fullAudioSource.isPlaying);
        Assert.Equal(0.15f, fill.fillAmount, 2);
        // Release puts back 120 and hides the flame.
        Run("release GameView/btnFull");
        Assert.Equal(120, Car.MaxSpeed);
        Assert.False(Car.flame.activeSelf);
        // Two more seconds drain the fuel: boost ends by itself, MaxSpeed returns to 120 and the
        // bar is empty.
        Run("press GameView/btnFull", "wait 2");
        Assert.True(Car.Fuel <= 0 && !Car.useFull);
        Assert.False(Car.flame.activeSelf || Car.fullAudioSource.isPlaying);
        Assert.Equal(120, Car.MaxSpeed);
        Assert.Equal(0, fill.fillAmount);
        // With no fuel, release and another press leave 120 and the flame off, so the 20 is
        // neither added on press nor subtracted again on release.
        Run("release GameView/btnFull");
        Assert.Equal(120, Car.MaxSpeed);
        Run("press GameView/btnFull");
        Assert.False(Car.flame.activeSelf || Car.useFull);
        Assert.Equal(120, Car.MaxSpeed);
        Run("release GameView/btnFull");
        Assert.Equal(120, Car.MaxSpeed);
    }

    [Fact]
    public void CameraButtonsCycleTheFollowViewsAndSwitchCameras()
    {
        StartRun();
        Assert.Equal("CameraFollow1", Car.cameraContnier.parent.name);
        // Each btnCamera click moves the camera container to the next CameraFollow parent, 1 to 2
        // to 3 and back to 1. After a switch its local offset shrinks over 0.5 s as it eases in.
        Run("click GameView/btnCamera", "wait 0.04");
        Assert.Equal("CameraFollow2", Car.cameraContnier.parent.name);
        float far = Car.cameraContnier.localPosition.magnitude;
        Run("wait 0.5");
        Assert.True(Car.cameraContnier.localPosition.magnitude < far);
        Run("click GameView/btnCamera", "wait 0.04");
        Assert.Equal("CameraFollow3", Car.cameraContnier.parent.name);
        Run("click GameView/btnCamera", "wait 0.04");
        Assert.Equal("CameraFollow1", Car.cameraContnier.parent.name);
        // NextCamLeft shows the left camera and its icon and hides the back ones.
        Run("click GameView/btnNextCamLeft");
        Assert.True(Shown("Cameras/CamLeft") && !Shown("Cameras/CamBack"));
        Assert.True(Shown("GameView/imgNextCamLeft") && !Shown("GameView/imgNextCamBack"));
        // The horn plays Car_Horn2 on the shared effect source.
        Run("click GameView/btnHorn");
        Assert.Equal("Car_Horn2", SoundManager.Instance.effectSource.clip.name);
        Assert.True(SoundManager.Instance.effectSource.isPlaying);
    }

    [Fact]
    public void TrafficSpawnsAheadOnTheLanesAndIsPooledBehindWhileTheRoadMovesOn()
    {
        StartRun();
        Run("press GameView/btnThrottleA", "wait 1");
        // A car placed 10 ahead at x -4.5 is overtaken. Within 5 s it is disabled, and it is the
        // first object the pool hands out again.
        var beside = Traffic(-4.5f, Car.transform.position.z + 10);
        var spawner = Get<SpawnParent>("SpawnParent/SpawnParent").transform;
        Run("wait 5");
        // The spawner stays about 200 ahead of the player car.
        Assert.InRange(spawner.position.z - Car.transform.position.z, 199, 200.01);
        Assert.False(beside.activeSelf);
        Assert.Same(beside, PoolManager.Instance.GetObject("CarAI0", true));
        var spawned = PoolManager.Instance.carAIactive.Where(ai => ai != beside).ToList();
        Assert.NotEmpty(spawned);
        // Every other active car sits on one of Scenes.Lanes beyond z 200.
        Assert.All(spawned, ai => Assert.Contains(ai.transform.position.x, Scenes.Lanes));
        Assert.All(spawned, ai => Assert.True(ai.transform.position.z > 200));
        Assert.True(Car.transform.position.z > 100);
        // Once the car is past z 100, the first road piece sits at local z 600 and the second at
        // 100.
        Assert.Equal(600, RoadSetting.Instance.roads[0].transform.localPosition.z);
        Assert.Equal(100, RoadSetting.Instance.roads[1].transform.localPosition.z);
        // SpawnTime keeps an active AddTime pickup on a lane.
        var pickup = Get<SpawnTime>("SpawnParent/SpawnTime").go;
        Assert.True(pickup.activeSelf && pickup.tag == "AddTime");
        Assert.Contains(pickup.transform.position.x, Scenes.Lanes);
        while (PoolManager.Instance.carAIactive.Count < 15) Traffic(4.5f, Car.transform.position.z + 5000);
        var full = PoolManager.Instance.carAIactive.ToList();
        Run("wait 10");
        Assert.Subset(full.ToHashSet(), PoolManager.Instance.carAIactive.ToHashSet());
    }

    [Fact]
    public void PassingCloseAtEightyScoresFiveAndAMiss()
    {
        StartRun();
        Run("press GameView/btnThrottleA", "wait 3");
        // A car 30 ahead at x 1.5, passed at speed, counts one miss, adds at least 5 to the score,
        // shows the pass score and plays the trigger sound.
        var ai = Traffic(1.5f, Car.transform.position.z + 30);
        Run("wait 2");
        Assert.Equal(1, GameMgr.Instance.miss);
        Assert.True(GameMgr.Instance.score >= 5 && Shown("GameInfoView/txtPassScore"));
        Assert.True(Get<AudioSource>("TriggerScore/TriggerScore").isPlaying);
        // After braking and only half a second of throttle, passing a car at -4.5 leaves miss at
        // 1.
        Run("release GameView/btnThrottleA", "press GameView/btnBrakeA", "wait 2", "release GameView/btnBrakeA",
            "press GameView/btnThrottleA", "wait 0.5");
        Traffic(-4.5f, Car.transform.position.z + 10);
        Run("wait 2");
        Assert.Equal(1, GameMgr.Instance.miss);
    }

    [Fact]
    public void CrashEndsTheRunOnceAndPaysTheCoinsOnceAfterAContinue()
    {
        // The stored best of 3 is replaced by this run's score, as asserted below.
        Player().Score = 3;
        StartRun();
        Run("press GameView/btnThrottleA", "wait 3.5");
        // The first car gives one miss, and the run is over after the second car, placed at -1.5.
        Traffic(1.5f, Car.transform.position.z + 20);
        Run("wait 1.5");
        Traffic(-1.5f, Car.transform.position.z + 10);
        Run("wait 0.5");
        var mgr = GameMgr.Instance;
        // Payout is 10 per whole unit of distance, 25 per miss and 10 per whole unit of
        // highSpeedAll. For example, distance 12.7, one miss and highSpeedAll 3.2 give 120 + 25 +
        // 30 = 175.
        int expected = (int)mgr.distance * 10 + mgr.miss * 25 + (int)mgr.highSpeedAll * 10;
        Assert.True(mgr.over && mgr.miss == 1 && expected > 25);
        Assert.Equal(expected.ToString(), Text("OverView/txtCoins"));
        Assert.Equal(1000 + expected, Player().coins);
        Assert.Equal(mgr.score, Player().Score);
        Assert.Equal(mgr.score.ToString(), Text("OverView/txtHightScore"));
        Assert.Equal("CarOK0", Get<UnityEngine.UI.Image>("OverView/imgCar").sprite.name);
        Assert.False(Shown("GameView/btnPause"));
        // Splitting on the call text gives one more piece than there are matches, so this checks
        // that GameOver was logged exactly once.
        Assert.Equal(1, log.ToString().Split("GameManager.GameOver()").Length - 1);
        // The crashed image appears within a second of the crash, and by then time scale is 0.
        Assert.False(Shown("OverView/imgCrashed"));
        Run("wait 1");
        Assert.True(Shown("OverView/imgCrashed"));
        Assert.Equal(0, Time.timeScale);
        // After CotinueGame a second crash shows the new total. After Restart the player holds
        // 1000 + total, not the first payout as well.
        mgr.CotinueGame();
        Run("wait 2");
        Traffic(-1.5f, Car.transform.position.z + 10);
        Run("wait 1");
        int total = (int)mgr.distance * 10 + mgr.miss * 25 + (int)mgr.highSpeedAll * 10;
        Assert.True(mgr.over);
        Assert.Equal(total.ToString(), Text("OverView/txtCoins"));
        Restart();
        Assert.Equal(1000 + total, Player().coins);
    }

    /// <summary>
    /// A method read on each call, so after Restart it returns the reloaded player.
    /// </summary>
    static Player Player() => PlayerManager.Instance.player;

    [Fact]
    public void OverPanelRestartsFreshReturnsToTheCarsAndLogsItsCalls()
    {
        StartRun();
        Run("press GameView/btnThrottleA", "wait 3.5");
        Traffic(1.5f, Car.transform.position.z + 20);
        Run("wait 1.5");
        Traffic(-1.5f, Car.transform.position.z + 10);
        // Cancel on the crash prompt swaps it for the over panel.
        Run("wait 2", "click OverView/btnCancel");
        Assert.True(Shown("OverView/imgOver") && !Shown("OverView/imgCrashed"));
        // Calls are matched by prefix only, without their arguments.
        foreach (var b in new[] { "btnFree", "btnRank", "btnLevel", "btnRate", "btnShare" }) Run("click OverView/" + b);
        foreach (var call in new[] { "GetFreeCoint()", "ShowLeaderboardsRequested(", "ShowAchievementsRequested(", "RateGame()", "ShareOther()" })
            Assert.Contains("GameManager." + call, log.ToString());
        // Restart brings time scale back to 1 and every run counter to zero.
        Run("click OverView/btnRestart", "wait 0.04");
        var mgr = GameMgr.Instance;
        Assert.Equal(1, Time.timeScale);
        Assert.True(!mgr.over && mgr.score == 0 && mgr.miss == 0 && mgr.coins == 0 && mgr.highSpeedAll == 0);
        Assert.Equal("0", Text("GameInfoView/txtScore"));
        // Waiting 3.1 s lets the countdown finish before throttle. The next crash shows 25 miss
        // coins for its one miss.
        Run("wait 3.1", "press GameView/btnThrottleA", "wait 3.5");
        Traffic(1.5f, Car.transform.position.z + 20);
        Run("wait 1.5");
        Traffic(-1.5f, Car.transform.position.z + 10);
        Run("wait 0.5");
        Assert.Equal("25", Text("OverView/txtMissCoins"));
        // Menu returns to Garage with the car shop open and music playing. The next run starts
        // from a zero score and moves.
        Run("click OverView/btnMenu", "wait 0.04");
        Assert.Equal("Garage", Engine.ActiveSceneName);
        Assert.True(Shown("CarsView/btnNext"));
        Assert.True(SoundManager.Instance.isBGMPlaying);
        Run("click CarsView/btnNext", "click MapView/btnPlay", "wait 3.2", "press GameView/btnThrottleA", "wait 1");
        Assert.True(Car.CurrentSpeed > 0 && GameMgr.Instance.score == 0);
    }

    [Fact]
    public void PauseShowsTheRunStopsTimeAndAppliesItsSettingsAtOnce()
    {
        StartRun();
        // Pause shows the current score and a distance ending in KM, and logs GamePause. The panel
        // reaches y 640 by 0.2 s and time scale is 0 by 0.4 s.
        Run("press GameView/btnThrottleA", "wait 4", "click GameView/btnPause");
        Assert.Equal(GameMgr.Instance.score.ToString(), Text("PauseView/txtScore"));
        Run("wait 0.2");
        Assert.Equal(640, Get<UnityEngine.UI.Image>("PauseView/imgPause").transform.position.y, 1);
        Assert.EndsWith("KM", Text("PauseView/txtDistance"));
        Assert.Contains("GameManager.GamePause()", log.ToString());
        Run("wait 0.2");
        Assert.Equal(0, Time.timeScale);
        // z is recorded while paused, and a full second of waiting leaves it unchanged.
        float z = Car.transform.position.z;
        // Settings changed while paused take effect at once. Mute stops music, mirrors turn on the
        // back camera, camera 2 selects CameraFollow3, and control 2 shows the wheel controls and
        // sets wheelControl.
        Run("click PauseView/btnShowSet", "click PauseView/btnSound", "click PauseView/btnMirrors",
            "pick PauseView/dropCamera 2", "pick PauseView/dropControl 2", "wait 1");
        Assert.Equal(z, Car.transform.position.z);
        Assert.True(SetManager.Instance.Mute && Shown("PauseView/txtSound") && Text("PauseView/txtSound") == "Off");
        Assert.False(SoundManager.Instance.isBGMPlaying);
        Assert.True(Car.backCamera.gameObject.activeSelf);
        Assert.Equal("CameraFollow3", Car.cameraContnier.parent.name);
        Assert.True(Get<Transform>("GameView/Steering").gameObject.activeSelf && Car.wheelControl);
        Assert.True(Get<Transform>("GameView/ControlWheel").gameObject.activeSelf && !Get<Transform>("GameView/ControlTilt").gameObject.activeSelf);
        // Resume puts time scale back to 1 and the car moves on.
        Run("click PauseView/btnCloseSet", "click PauseView/btnResume", "wait 0.3");
        Assert.Equal(1, Time.timeScale);
        Assert.True(Car.transform.position.z > z);
        // No on the restart prompt hides Yes. Quitting loads Garage, logs ExitMenu and shows 1000
        // coins.
        Run("click GameView/btnPause", "wait 0.4", "click PauseView/btnShowRestart", "click PauseView/btnNoRestart");
        Assert.False(Shown("PauseView/btnYesRestart"));
        Run("click PauseView/btnShowQuit", "click PauseView/btnYesQuit", "wait 0.04");
        Assert.Equal("Garage", Engine.ActiveSceneName);
        Assert.Contains("GameManager.ExitMenu()", log.ToString());
        Assert.Equal("1000", Text("MenuView/txtCoins"));
        // Yes on the restart prompt reloads Play0 with the countdown showing again.
        Run("click CarsView/btnNext", "click MapView/btnPlay", "wait 0.04", "click GameView/btnPause", "wait 0.4",
            "click PauseView/btnShowRestart", "click PauseView/btnYesRestart", "wait 0.04");
        Assert.Equal("Play0", Engine.ActiveSceneName);
        Assert.True(Shown("GameStart/txtThree"));
    }
}
