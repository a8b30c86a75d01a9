/*
 * Checks each job of the game on scenes built by Scenes, with a new instance per test. The
 * constructor clears the engine statics and the static player state, then builds a fresh game
 * scene, so no test sees another's objects, timers, PlayerPrefs or ad state. Tests move time with
 * Engine.Frame, press keys through its arguments, and call the button handlers and messages
 * directly. They then read panels, texts, PlayerPrefs and the ad placement shown.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The engine's statics are shared, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each job of shared/JOBS.md, on the scenes that the start builds, driven by the stand-in's frames.
public class JobTests
{
    readonly Scenes s;

    public JobTests()
    {
        Engine.Reset();
        // currentState is a static of playerController, not of the engine, so Engine.Reset leaves
        // it as the previous test ended.
        playerController.currentState = playerController.playerStates.idle;
        s = Scenes.Game();
    }

    float HP => s.player.playerCurrentHP;
    /// <summary>
    /// The clip last put on the SoundController's AudioSource, which is the last sound played.
    /// </summary>
    string Sound => s.sound.GetComponent<AudioSource>().clip.name;
    /// <summary>
    /// Effect copies are looked up among the ball's direct children by name; the copies keep the
    /// prefab's name.
    /// </summary>
    bool BallHolds(string child) => s.player.transform.Cast<Transform>().Any(t => t.name == child);

    /// <summary>
    /// Play sets the alive state first. A hit costs 1 HP, so from the full 5 this takes five hits
    /// and advances 2.5 s.
    /// </summary>
    void HitToZeroHP()
    {
        s.ui.OnButtonClicks("Play");
        while (HP > 0) { s.Hit(); }
    }

    [Fact]
    public void J1_SplashFadesKeepsTheScreenOnAndLoadsSceneOneAfterTwoSeconds()
    {
        // The game scene from the constructor is destroyed again so that only the splash script
        // runs in these frames.
        Engine.Reset();
        SpalshScreen splash = Scenes.Splash();
        Engine.Frame(0.5f);
        Assert.Equal("fadeTo", splash.logo.GetComponent<iTween>().type);
        Assert.Equal(SleepTimeout.NeverSleep, Screen.sleepTimeout);
        // Start ran at 0.5 s. At 2.0 s nothing is loaded yet, and the next half second brings the
        // load.
        Engine.Frame(1.5f);
        Assert.Empty(SceneManager.loaded);
        Engine.Frame(0.5f);
        Assert.Equal(new[] { 1 }, SceneManager.loaded);
    }

    [Fact]
    public void J1_SplashTapLoadsAtOnceAndEscapeQuits()
    {
        Engine.Reset();
        Scenes.Splash();
        // A tap loads scene 1 without the wait, while Escape only records a quit request.
        Engine.Frame(0.1f, KeyCode.Mouse0);
        Assert.Equal(new[] { 1 }, SceneManager.loaded);
        Assert.False(Application.quitRequested);
        Engine.Frame(0.1f, KeyCode.Escape);
        Assert.True(Application.quitRequested);
    }

    [Fact]
    public void J2_EveryFourthGameOverShowsTheAdAndAwakeRestoresTheSavedCount()
    {
        // The first three game overs save AdCount 1 to 3 and show nothing. The fourth shows
        // rewardedVideo and saves 0, and the fifth saves 1 again. A second game scene's Ads then
        // reads that 1 as adCount once it wakes.
        for (int i = 1; i <= 3; i++)
        {
            s.ads.OnGameOver();
            Assert.Equal(i, PlayerPrefs.GetInt("AdCount"));
        }
        Assert.Null(Advertisement.shownPlacement);
        s.ads.OnGameOver();
        Assert.Equal("rewardedVideo", Advertisement.shownPlacement);
        Assert.Equal(0, PlayerPrefs.GetInt("AdCount"));
        s.ads.OnGameOver();
        Assert.Equal(1, Scenes.Game().ads.adCount);
    }

    [Fact]
    public void J3_ShopShowsTheFreeCoinButtonOnlyWhenAnAdIsReady()
    {
        s.ads.BtnGetFreeCoin.SetActive(false);
        s.ads.ShopBtn_Onclick();
        Assert.True(s.ads.BtnGetFreeCoin.activeSelf);
        Advertisement.ready = false;
        s.ads.ShopBtn_Onclick();
        Assert.False(s.ads.BtnGetFreeCoin.activeSelf);
    }

    [Fact]
    public void J4_FreeCoinsArePaidWhenCollected()
    {
        // 100 credits are saved first, so the total after collecting must be 100 plus the amount
        // shown, which lies from 45 to 64. Ads are turned off before collecting, and the button
        // must then be hidden.
        PlayerPrefs.SetInt("TotalCredits", 100);
        s.ads.GetFreeCoinBtn_Onclick();
        Assert.Equal("btn1rewardedVideo", Advertisement.shownPlacement);
        Assert.True(s.ads.PanelGotCoin.activeSelf);
        int amount = int.Parse(s.ads.TxtFreeCoinAmount.text);
        Assert.InRange(amount, 45, 64);
        Advertisement.ready = false;
        s.ads.GotFreeCoinBtn_Onclick();
        Assert.False(s.ads.PanelGotCoin.activeSelf);
        Assert.Equal(100 + amount, PlayerPrefs.GetInt("TotalCredits"));
        Assert.Equal((100 + amount).ToString(), s.ads.TxtTotalCoin.text);
        Assert.False(s.ads.BtnGetFreeCoin.activeSelf);
    }

    [Fact]
    public void J4_SkippedAdOpensNoRewardPanel()
    {
        // A skipped ad is still shown on btn1rewardedVideo but opens no reward panel.
        Advertisement.result = ShowResult.Skipped;
        s.ads.GetFreeCoinBtn_Onclick();
        Assert.Equal("btn1rewardedVideo", Advertisement.shownPlacement);
        Assert.False(s.ads.PanelGotCoin.activeSelf);
    }

    [Fact]
    public void J4_NoAdReadyHidesTheButtonAndPaysNothing()
    {
        Advertisement.ready = false;
        s.ads.GetFreeCoinBtn_Onclick();
        Assert.False(s.ads.BtnGetFreeCoin.activeSelf);
        Assert.False(s.ads.PanelGotCoin.activeSelf);
        Assert.Null(Advertisement.shownPlacement);
    }

    [Fact]
    public void J5_TapsAreIgnoredUntilPlay()
    {
        Engine.Frame(0.5f, KeyCode.Mouse0);
        Assert.Equal(0, s.player.GetComponent<Rigidbody2D>().velocity.y);
        s.ui.OnButtonClicks("Play");
        Assert.Equal(playerController.playerStates.alive, playerController.currentState);
        Assert.False(s.ui.PanelStart.activeSelf);
    }

    [Fact]
    public void J6_TapBouncesTheBallUnlessDead()
    {
        s.ui.OnButtonClicks("Play");
        // The ball starts off centre. After the tap the test expects x back at 0 with y kept,
        // velocity (0, 300), a ClickFX copy on the ball and the BallUp clip. Once dead, a tap must
        // leave the vertical velocity at 300.
        s.player.transform.position = new Vector3(2, 1, 0);
        Engine.Frame(0.5f, KeyCode.Mouse0);
        Assert.Equal(new Vector2(0, 300), s.player.GetComponent<Rigidbody2D>().velocity);
        Assert.True(BallHolds("ClickFX"));
        Assert.Equal("BallUp", Sound);
        Assert.Equal(new Vector3(0, 1, 0), s.player.transform.position);
        playerController.currentState = playerController.playerStates.dead;
        Engine.Frame(0.5f, KeyCode.Mouse0);
        Assert.Equal(300, s.player.GetComponent<Rigidbody2D>().velocity.y);
    }

    [Fact]
    public void J7_HitCostsOneHPAndMakesTheBallATriggerForHalfASecond()
    {
        // Hit advances 0.5 s before the collision, so the trigger window is timed from the
        // collision: the ball is still a trigger after 0.25 s and no longer one after 0.5 s. In
        // the dead state a hit costs nothing.
        s.Hit();
        Assert.Equal("4", s.player.textHP.text);
        Assert.True(BallHolds("CrashFX"));
        Assert.Equal("BulbBroken", Sound);
        CircleCollider2D collider = s.player.GetComponent<CircleCollider2D>();
        Engine.Frame(0.25f);
        Assert.True(collider.isTrigger);
        Engine.Frame(0.25f);
        Assert.False(collider.isTrigger);
        playerController.currentState = playerController.playerStates.dead;
        s.Hit();
        Assert.Equal(4, HP);
    }

    [Fact]
    public void J8_ScoreZoneCountsOnce()
    {
        s.Enter(s.score);
        s.Enter(s.score);
        Assert.Equal("1", s.game.textScore.text);
        Assert.Equal("USED", s.score.name);
    }

    [Fact]
    public void J9_HPItemHealsOnlyBelowMax()
    {
        // At full HP the item must stay. After one hit, it heals the ball to 5, plays AddHP, and
        // then compares equal to null because it was destroyed.
        s.Enter(s.item);
        Assert.True(s.item != null);
        s.Hit();
        s.Enter(s.item);
        Assert.Equal("5", s.player.textHP.text);
        Assert.True(BallHolds("AddHPFX"));
        Assert.Equal("AddHP", Sound);
        Assert.True(s.item == null);
    }

    [Fact]
    public void J10_ZeroHPOffersAReviveThatRebornYesGives()
    {
        // Zero HP with a revive and an ad ready: the revive count drops to 0, the reborn panel
        // opens, the body stops simulating and the obstacle group is hidden. The countdown shows 9
        // after 1 s and 8 after 2 s.
        HitToZeroHP();
        Rigidbody2D body = s.player.GetComponent<Rigidbody2D>();
        Assert.True(s.ui.PanelReborn.activeSelf);
        Assert.Equal(0, s.player.playerRebornCount);
        Assert.False(body.simulated);
        Assert.False(s.move.gameObject.activeSelf);
        Engine.Frame(1f);
        Assert.Equal("9", s.player.rebronCount.text);
        Engine.Frame(1f);
        Assert.Equal("8", s.player.rebronCount.text);
        // RebornYes must show rewardedVideo, restore 5 HP, put the ground 3 units below the ball
        // and resume play.
        s.ui.OnButtonClicks("RebornYes");
        Assert.False(s.ui.PanelReborn.activeSelf);
        Assert.Equal("rewardedVideo", Advertisement.shownPlacement);
        Assert.Equal("5", s.player.textHP.text);
        Assert.Equal(s.player.transform.position.y - 3, s.player.GroundPrefab.transform.position.y);
        Assert.Equal(playerController.playerStates.alive, playerController.currentState);
        Assert.True(body.simulated);
    }

    [Theory, InlineData(false), InlineData(true)]
    public void J10_ReviveRefusedOrTimedOutIsDeath(bool waitOut)
    {
        HitToZeroHP();
        if (waitOut)
        {
            // Timing out: after 9 s the state is still alive, and the tenth second ends it.
            for (int i = 0; i < 9; i++) { Engine.Frame(1f); }
            Assert.Equal(playerController.playerStates.alive, playerController.currentState);
            Engine.Frame(1f);
        }
        else
        {
            s.ui.OnButtonClicks("RebornNo");
        }
        Assert.Equal(playerController.playerStates.dead, playerController.currentState);
        Assert.False(s.ui.PanelReborn.activeSelf);
    }

    [Theory, InlineData(false, 1), InlineData(true, 0)]
    public void J10_NoAdReadyOrNoReviveLeftIsDeathAtOnce(bool adReady, int revives)
    {
        // (false, 1) leaves a revive but has no ad ready; (true, 0) has an ad ready but no revive
        // left. Either way the player dies at once and no reborn panel opens.
        Advertisement.ready = adReady;
        s.player.playerRebornCount = revives;
        HitToZeroHP();
        Assert.Equal(playerController.playerStates.dead, playerController.currentState);
        Assert.False(s.ui.PanelReborn.activeSelf);
    }

    [Fact]
    public void J11_GameOverShowsThePanelClearsTheLevelAndCountsTowardAnAd()
    {
        // There is no revive, and the ground and body are set wrong on purpose, so the test can
        // see game over put the ground back at -1.97 and turn simulation on.
        s.player.playerRebornCount = 0;
        s.player.GroundPrefab.transform.position = new Vector3(0, -5, 0);
        s.player.GetComponent<Rigidbody2D>().simulated = false;
        HitToZeroHP();
        Assert.True(s.player.GetComponent<Rigidbody2D>().simulated);
        Assert.Equal(-1.97f, s.player.GroundPrefab.transform.position.y);
        Assert.True(s.ui.PanelGameOver.activeSelf);
        Assert.Equal("GameOver", Sound);
        Assert.True(s.player.EnemyGroupContainer == null && s.player.ItemContainer == null);
        // AdCount rises 2 s after game over: it is 0 at 1.5 s and 1 at 2 s.
        Engine.Frame(1.5f);
        Assert.Equal(0, PlayerPrefs.GetInt("AdCount"));
        Engine.Frame(0.5f);
        Assert.Equal(1, PlayerPrefs.GetInt("AdCount"));
    }

    [Fact]
    public void J12_RestartLoadsTheActiveSceneAgain()
    {
        // Makes scene 1 the active one, since GetActiveScene reads the last load; Restart must
        // then load that index again.
        SceneManager.LoadScene(1);
        s.ui.OnButtonClicks("Restart");
        Assert.Equal(new[] { 1, 1 }, SceneManager.loaded);
    }

    [Fact]
    public void J13_MusicPlaysARandomClip()
    {
        Engine.Frame(0.5f);
        AudioSource source = s.music.GetComponent<AudioSource>();
        Assert.Contains(source.clip, s.music.bgMusics);
        Assert.True(source.isPlaying);
    }

    [Fact]
    public void J14_RandomLifeTextStandsInTheContainerAtScaleOne()
    {
        // Both originals are scaled to 2, so scale 1 on the placed text shows that it was reset,
        // not carried over.
        s.lifeText.lifeTxt[0].transform.localScale = s.lifeText.lifeTxt[1].transform.localScale = new Vector3(2, 2, 2);
        Engine.Frame(0.5f);
        Transform text = Assert.Single(s.lifeText.TxtContainer.transform.Cast<Transform>());
        Assert.Contains(text.GetComponent<Text>().text, s.lifeText.lifeTxt.Select(t => t.text));
        Assert.Equal(s.lifeText.TxtContainer.transform.position, text.position);
        Assert.Equal(new Vector3(1, 1, 1), text.localScale);
    }

    [Fact]
    public void J15_BarsMoveApartAtTheSpeedRolledOnEnableAndWrap()
    {
        Transform left = s.move.moveLeftBar, right = s.move.moveRightBar;
        Engine.Frame(0.5f);
        float leftX = left.position.x, rightX = right.position.x;
        Engine.Frame(0.5f);
        // The bars move apart by equal amounts. 1 to 2.5 units in 0.5 s is a speed of 2 to 5 units
        // per second.
        Assert.InRange(leftX - left.position.x, 1f, 2.5f);
        Assert.Equal(leftX - left.position.x, right.position.x - rightX, 3);
        // With both limits at 8, toggling the group makes the next OnEnable roll 8. From ±5.5 the
        // bars travel 4 units in 0.5 s to -9.5 and 9.5, and must wrap 10 units back to 0.5 and
        // -0.5.
        s.move.moveMinSpeed = s.move.moveMaxSpeed = 8;
        s.move.gameObject.SetActive(false);
        s.move.gameObject.SetActive(true);
        left.position = new Vector3(-5.5f, 5, 0);
        right.position = new Vector3(5.5f, 5, 0);
        Engine.Frame(0.5f);
        Assert.Equal(0.5f, left.position.x, 3);
        Assert.Equal(-0.5f, right.position.x, 3);
    }

    [Fact]
    public void J16_ObstacleSpinsAboutZAtARandomSpeed()
    {
        Engine.Frame(0.5f);
        Vector3 before = s.spin.transform.rotation.eulerAngles;
        Engine.Frame(0.5f);
        Vector3 after = s.spin.transform.rotation.eulerAngles;
        // 20 to 45 degrees in 0.5 s is 40 to 90 degrees per second, about z alone.
        Assert.InRange(Math.Abs(after.z - before.z), 20f, 45f);
        Assert.Equal(0, after.x + after.y);
    }

    [Fact]
    public void J17_CurvesDriveAngleAndScaleAndLoop()
    {
        for (int loop = 0; loop < 2; loop++)
        {
            Engine.Frame(0.5f);
            // -5 and 1.25 are each curve a quarter of the way along. The next check comes 2.5 s
            // later, and the same values must come round again.
            Assert.Equal(-5, s.curveRotation.transform.rotation.eulerAngles.z, 3);
            Assert.Equal(new Vector3(1.25f, 1.25f, 0), s.curveScale.transform.localScale);
            for (int i = 0; i < 4; i++) { Engine.Frame(0.5f); }
        }
    }

    [Fact]
    public void J18_StampStartsLargerAndLerpsBack()
    {
        // Showing the panel wakes the stamp. The test expects scale 3 after its first frame and
        // scale 1 a second later.
        s.ui.PanelGameOver.SetActive(true);
        Engine.Frame(0.1f);
        Assert.Equal(new Vector3(3, 3, 3), s.stamp.transform.localScale);
        Engine.Frame(0.5f);
        Engine.Frame(0.5f);
        Assert.Equal(new Vector3(1, 1, 1), s.stamp.transform.localScale);
    }

    [Fact]
    public void J19_GKeyCapturesANumberedScreenshot()
    {
        PlayerPrefs.SetInt("number", 4);
        Engine.Frame(0.5f, KeyCode.G);
        // CaptureScreenshot writes a real, empty file in the working directory, so the test
        // deletes it. The name carries 640X1136 and the saved number 4, which then becomes 5.
        Assert.True(File.Exists("ScreenShot-640X1136-4.png"));
        File.Delete("ScreenShot-640X1136-4.png");
        Assert.Equal(5, PlayerPrefs.GetInt("number"));
    }
}
