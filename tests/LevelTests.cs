/*
 * Plays levels of the game from end to end through the player's text commands, then checks what
 * the scene, the stored PlayerPrefs and the captured log show. Each test opens a level with
 * GameTest.Play, which marks the daily bonus as claimed and loads the named scene through the
 * loading screen. It then sends commands such as "call", "hit", "wait", "key", "enter", "leave",
 * "pause" and "resume" through Do, in the order listed. The results are read back by object name
 * through Shows and Text, and by type through Get. Waits matter because the win and game-over
 * screens only appear some seconds after the shot that decides the level.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

public class LevelTests : GameTest
{
    /// <summary>
    /// Fires one shot through the HUD. The levels used here start with three shots, so three of
    /// these use them all up.
    /// </summary>
    const string Shoot = "call InGameUI.Shoot";

    /// <summary>
    /// Wins a level with a single shot that hits both stickmen. The three-second wait is needed
    /// because the complete screen is still hidden one second after the hits and is up by two
    /// seconds.
    /// </summary>
    void Clear() { Do(Shoot, "hit Stickman1", "hit Stickman2", "wait 3"); }

    /// <summary>Leaves MyAdsManager.Rewardcase at a weapon's case, which pays in the menu only.</summary>
    void WeaponVideoInTheMenu() { Do("call MainMenu.OnClickWeaponPreview 1", "call MainMenu.WatchWeaponvideo", "wait 0.1"); }

    [Fact]
    public void HudShowsTheLevelItsShotsTheTutorialOnlyInLevelOneAndTheFireSide()
    {
        // Level1 starts with three shots and shows the tutorial hand. With no FireButton pref set,
        // the fire button sits on the left.
        Play("Level1");
        Assert.Equal("Level1", Text("LevelNo"));
        Assert.Equal("3", Text("LaserCountText"));
        Assert.True(Shows("TutorialHand"));
        Assert.True(Shows("shootLeftBtn"));
        Assert.False(Shows("shootRightBtn"));

        // Starts the player afresh, as the GameTest constructor does. FireButton is set after the
        // restart so that the restart cannot wipe it, and it is in place when Level2 opens.
        Player.Start(null);
        PlayerPrefs.SetInt("FireButton", 1);
        Play("Level2");
        Assert.False(Shows("TutorialHand"));
        Assert.True(Shows("shootRightBtn"));
        Assert.False(Shows("shootLeftBtn"));
    }

    /// <summary>
    /// The trailing digits of the scene name become the level number, whether or not the name
    /// starts with "Level": Level12 gives 12 and a bare "5" gives 5.
    /// </summary>
    [Theory]
    [InlineData("Level7", 7)]
    [InlineData("Level12", 12)]
    [InlineData("5", 5)]
    public void TheLevelNumberIsTheEndOfTheSceneName(string level, int number)
    {
        Play(level);
        Assert.Equal(number, Get<InGameUI>().currentlevel);
        Assert.Equal(number.ToString(), Text("currentlvltxt"));
    }

    [Fact]
    public void ShootingUsesAShotAndEndsTheTutorial()
    {
        // One Level1 shot leaves 2 of the 3 shots, stores Tutorial as 1 and hides the hand, so the
        // tutorial runs only until the first shot.
        Play("Level1");
        Do(Shoot, "wait 0.1");
        Assert.Equal(2, Get<GameManager>().currentShot);
        Assert.Equal("2", Text("LaserCountText"));
        Assert.Equal(1, PlayerPrefs.GetInt("Tutorial"));
        Assert.False(Shows("TutorialHand"));
        Do("call InGameUI.clicked");
        Assert.True(Get<SoundController>().Click.isPlaying);
    }

    [Fact]
    public void ClearingALevelStoresItsStarsProgressAndCoins()
    {
        Play("Level1");
        // One second after the hits the HUD is gone, yet the complete screen is not up, while the
        // win sound is already playing.
        Do(Shoot, "hit Stickman1", "hit Stickman2", "wait 1");
        Assert.False(Shows("HudUI") || Shows("GameCompleteUI"));
        Assert.True(Get<InGameUI>().completeSource.isPlaying);
        Do("wait 1");
        Assert.True(Shows("GameCompleteUI") && Shows("AchievementsPanel"));
        // One shot used leaves two of three, so the level earns 1 + 2 = 3 stars and 3 × 100 = 300
        // coins.
        Assert.True(Shows("Star0") && Shows("Star1") && Shows("Star2"));
        // Level1 ends no chapter, so its banner stays hidden while the achievements panel shows
        // for "Achieved Level 1".
        Assert.False(Shows("chap1"));
        Assert.Equal("300", Text("coinsText"));
        Assert.Equal(300, PlayerPrefs.GetInt("TotalCoins"));
        Assert.Equal(1, PlayerPrefs.GetInt("Level1"));
        Assert.Equal(3, PlayerPrefs.GetInt("StarsLevel1"));
        Assert.Equal(1, PlayerPrefs.GetInt("LevelsCompleted"));
        Assert.Equal(1, PlayerPrefs.GetInt("LevelAttempts"));
        Assert.Equal(1, PlayerPrefs.GetInt("Achieved Level 1"));

        // In the menu, Level2's button is now enabled, and the star row under Level1's second
        // child lights all three stars.
        Do("call InGameUI.HomeButton", "wait 0.1");
        Assert.True(Shows("LevelSelectionUI"));
        Assert.True(Find("Level2").GetComponent<ButtonScript>().enabled);
        Assert.Equal(3, Find("Level1").transform.GetChild(1).GetComponent<LevelStars>().Stars.Count(s => s.activeSelf));
    }

    [Fact]
    public void StarsAreOnePlusTheShotsLeftAndTheBestIsKept()
    {
        Play("Level2");
        PlayerPrefs.SetInt("StarsLevel2", 3);
        // Two shots leave one, so the level earns 1 + 1 = 2 stars (Star0 and Star1, not Star2) and
        // 200 coins. The 3 stored beforehand is higher and is kept.
        Do(Shoot, Shoot, "hit Stickman1", "hit Stickman2", "wait 3");
        Assert.True(Shows("Star1"));
        Assert.False(Shows("Star2"));
        Assert.Equal(200, PlayerPrefs.GetInt("TotalCoins"));
        Assert.Equal(3, PlayerPrefs.GetInt("StarsLevel2"));
    }

    [Theory]
    [InlineData("Level60", "chap1", "Achieved 1st Chapter")]
    [InlineData("Level1060", "chap2", "Achieved 2nd Chapter")]
    [InlineData("60", "chap3", "Achieved 3rd Chapter")]
    [InlineData("Levelno4060", "lastlevel", "Achieved 4th Chapter")]
    public void ClearingTheLastLevelOfAChapterShowsItsBanner(string level, string banner, string achievement)
    {
        // Each scene name brings up its own banner. Filtering the four banner names through Shows
        // checks that exactly one is visible and that it is the expected one.
        Play(level);
        Clear();
        Assert.Equal(new[] { banner }, new[] { "chap1", "chap2", "chap3", "lastlevel" }.Where(Shows));
        Assert.True(Shows("AchievementsPanel"));
        Assert.Equal(1, PlayerPrefs.GetInt(achievement));
    }

    [Fact]
    public void AchievementsGoByBuildIndexOnce()
    {
        Play("Level2");
        InGameUI ui = Get<InGameUI>();
        // Calling Achievement for every index from 0 to 241 must store exactly these eight keys
        // and no more.
        for (int i = 0; i <= 241; i++)
        {
            ui.Achievement(i);
        }
        string[] keys = { "Achieved Level 1", "Achieved Level 10", "Achieved 1st Chapter", "Achieved 100 Levels", "Achieved 2nd Chapter", "Achieved 3rd Chapter", "Achieved 200 Levels", "Achieved 4th Chapter" };
        // PlayerPrefs.Lines yields keys in ordinal order, so the expected keys are sorted the same
        // way before the compare.
        Assert.Equal(keys.OrderBy(k => k, StringComparer.Ordinal), PlayerPrefs.Lines.Where(l => l.StartsWith("Achieved")).Select(l => l.Split('\t')[0]));

        Do("call InGameUI.HomeButton", "wait 0.1");
        // Levelno4060's fourth-chapter achievement was already stored by the loop, so clearing it
        // does not show the achievements panel again: each achievement is awarded once.
        Play("Levelno4060");
        Clear();
        Assert.False(Shows("AchievementsPanel"));
    }

    [Fact]
    public void MissingEveryShotShowsGameOverWithItsMessage()
    {
        Play("Level2");
        // Three misses use every shot. Half a second later neither the HUD nor the game-over
        // screen shows; 0.6 seconds more bring the game-over screen with the "bulet" message.
        Do(Shoot, Shoot, Shoot, "wait 0.5");
        Assert.False(Shows("HudUI") || Shows("GameOverUi"));
        Do("wait 0.6");
        Assert.True(Shows("GameOverUi") && Shows("bulet"));
        Assert.False(Shows("prs") || Shows("Shoot"));
        // The failed try counts as an attempt but not as a completed level.
        Assert.Equal(1, PlayerPrefs.GetInt("LevelAttempts"));
        Assert.Equal(0, PlayerPrefs.GetInt("LevelsCompleted"));

        // After a restart, hitting the prisoner instead of running out shows the "prs" message in
        // place of "bulet".
        Do("call InGameUI.Restart", "wait 0.1", "hit Prisoner", "wait 1.1");
        Assert.True(Shows("prs"));
        Assert.False(Shows("bulet"));
    }

    [Fact]
    public void StickmenFallingAfterTheLastShotStillClearTheLevel()
    {
        Play("Level2");
        // Both stickmen are hit after the third and last shot, and the level still ends won rather
        // than lost.
        Do(Shoot, Shoot, Shoot, "hit Stickman1", "hit Stickman2", "wait 3");
        Assert.True(Shows("GameCompleteUI"));
        Assert.False(Shows("GameOverUi"));
        Assert.Equal(1, PlayerPrefs.GetInt("LevelsCompleted"));
    }

    [Fact]
    public void ABulletVideoGivesFiveShotsAfterAWeaponVideoThenRunningOutEndsTheLevel()
    {
        // The weapon video leaves Rewardcase at the weapon's case before the level opens, and the
        // bullet video still has to pay.
        WeaponVideoInTheMenu();
        Play("Level2");
        // By 1.1 seconds the game-over screen is up. videoresume with 4 then gives five shots and
        // brings back the HUD and the fire button.
        Do(Shoot, Shoot, Shoot, "wait 1.1", "call InGameUI.videoresume 4", "wait 0.1");
        Assert.Equal(5, Get<GameManager>().currentShot);
        Assert.True(Shows("HudUI") && Shows("shootLeftBtn"));
        Assert.False(Shows("GameOverUi"));

        // The five bonus shots all miss. After 3.8 seconds the HUD is gone and the final game-over
        // screen is not yet up; 0.2 seconds later it is, so a second run-out ends the level for
        // good.
        Do(Shoot, Shoot, Shoot, Shoot, Shoot, "wait 3.8");
        Assert.Equal(0, Get<GameManager>().currentShot);
        Assert.False(Shows("HudUI") || Shows("gameoverfinal"));
        Do("wait 0.2");
        Assert.True(Shows("gameoverfinal"));
    }

    [Fact]
    public void DoubleCoinsPaysTheLevelsCoinsAgain()
    {
        WeaponVideoInTheMenu();
        Play("Level2");
        // Clearing Level2 with one shot earns 3 stars and 300 coins. videodoublecoins 1 adds the
        // same 300 again, for 600.
        Clear();
        Assert.Equal(300, PlayerPrefs.GetInt("TotalCoins"));
        Do("call InGameUI.videodoublecoins 1", "wait 0.1");
        Assert.Equal(600, PlayerPrefs.GetInt("TotalCoins"));
    }

    [Fact]
    public void AHintVideoRestartsTheLevelInHintMode()
    {
        WeaponVideoInTheMenu();
        Play("Level2");
        // The hint video sets GameManager.hint, freezes time at scale 0 and swaps the HUD for
        // gotitUi. tutrestart undoes all three.
        Do("call InGameUI.watchvideo 1", "wait 0.1");
        Assert.True(GameManager.hint);
        Assert.Equal(0f, Time.timeScale);
        Assert.True(Shows("gotitUi"));
        Assert.False(Shows("HudUI"));
        Do("call InGameUI.tutrestart", "wait 0.1");
        Assert.False(GameManager.hint);
        Assert.Equal(1f, Time.timeScale);
        Assert.True(Shows("HudUI"));
    }

    [Fact]
    public void PauseResumeRestartNextLevelAndHome()
    {
        Play("Level2");
        // Pausing logs the interstitial call, sets the time scale to 0 and swaps the HUD for the
        // pause screen.
        Do("call InGameUI.PauseButton", "wait 1");
        Assert.Contains("SuperADManager Ins", log.ToString());
        Assert.Equal(0f, Time.timeScale);
        Assert.True(Shows("PauseUi"));
        Assert.False(Shows("HudUI"));
        Do("call InGameUI.ResumeButton");
        Assert.Equal(1f, Time.timeScale);
        Assert.True(Shows("HudUI"));

        // One shot followed by a restart brings the counter back to 3.
        Do(Shoot, "wait 0.1", "call InGameUI.Restart", "wait 0.1");
        Assert.Equal("3", Text("LaserCountText"));
        // The log is emptied so that only NextLevel's output is checked: it must load Level3 and
        // log "loadIns".
        log.GetStringBuilder().Clear();
        Do("call InGameUI.NextLevel", "wait 0.1");
        Assert.Equal("Level3", Scene);
        Assert.Contains("SuperADManager loadIns", log.ToString());
        Do("call InGameUI.HomeButton", "wait 0.1");
        Assert.Equal("MainMenu", Scene);
        Assert.True(Shows("LevelSelectionUI"));
    }

    [Theory]
    [InlineData(1, 0, true)]
    [InlineData(2, 0, false)]
    [InlineData(1, 1, false)]
    public void NextLevelShowsAnInterstitialEverySecondAttemptUnlessAdsAreRemoved(int attempts, int removeAds, bool shown)
    {
        Play("Level2");
        // These prefs are set after the level has opened, so only NextLevel reads them. Attempts 1
        // with RemoveAds 0 shows the interstitial; attempts 2, or RemoveAds 1, shows none.
        PlayerPrefs.SetInt("LevelAttempts", attempts);
        PlayerPrefs.SetInt("RemoveAds", removeAds);
        log.GetStringBuilder().Clear();
        Do("call InGameUI.NextLevel");
        Assert.Equal(shown, log.ToString().Contains("SuperADManager Ins"));
    }

    [Fact]
    public void LeavingAndComingBackReachTheAdSdk()
    {
        Play("Level2");
        // Pausing and resuming the app must each reach the ad SDK, which is seen in its log lines.
        Do("pause");
        Assert.Contains("SuperADManager onPause", log.ToString());
        Do("resume");
        Assert.Contains("SuperADManager onResume", log.ToString());
    }

    [Fact]
    public void LevelPartsAnswerTheBlastZoneTheSpaceKeyAndTheLaser()
    {
        Play("Level2");
        ParentExplosive barrel = Get<ParentExplosive>();
        // The barrel records both the stickman and the barrel that entered its zone, and leaving
        // clears only the stickman.
        Do("enter BlastZone Stickman1", "enter BlastZone Explosive");
        Assert.Same(Find("Stickman1"), barrel.Stickman);
        Assert.Same(Find("Explosive"), barrel.Barrels);
        Do("leave BlastZone Stickman1");
        Assert.Null(barrel.Stickman);
        Assert.NotNull(barrel.Barrels);
        // Hitting the barrel while Stickman1 is in its zone removes him, so hitting Stickman2
        // alone then clears the level.
        Do("enter BlastZone Stickman1", "hit Explosive");
        Assert.False(Shows("Stickman1"));
        Do("hit Stickman2", "wait 2");
        Assert.True(Shows("GameCompleteUI"));

        // The Space key does not create the projectile at once; it appears after a wait and is
        // gone a second later.
        Do("key Space");
        Assert.False(Shows("Projectile"));
        Do("wait 0.1");
        Assert.True(Shows("Projectile"));
        Do("wait 1");
        Assert.False(Shows("Projectile"));

        // The line component's private lineRenderer field is read by reflection and must have been
        // set.
        Assert.NotNull(typeof(line).GetField("lineRenderer", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Get<line>()));
    }

    [Fact]
    public void ThePrisonerIsOrangeAboutHalfTheTime()
    {
        Play("Level2");
        HashSet<string> seen = new HashSet<string>();
        // Restarts until both prisoner materials have been seen, at most 30 times. If both are
        // equally likely, 29 restarts after the first all repeating one material has odds of
        // 0.5^29.
        for (int i = 0; i < 30 && seen.Count < 2; i++)
        {
            Do("call InGameUI.Restart", "wait 0.1");
            seen.Add(Get<PrisonerScript>().renderer.material.name);
        }
        Assert.Equal(new[] { "material", "orange" }, seen.OrderBy(s => s));
    }

    [Fact]
    public void InputscLogsTheScreenPointOnTheRectInWeaponsTest()
    {
        Play("WeaponsTest");
        // Inputsc logs the result of ScreenPointToWorldPointInRectangle, True then the point. That
        // point is the screen point (0, 24) with the rectangle's z of 0.
        Assert.Contains("True" + Environment.NewLine + "(0.00, 24.00, 0.00)", log.ToString());
        Assert.Same(Camera.main, Get<Inputsc>().MainCam);
    }
}
