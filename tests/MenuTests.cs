/*
 * Scripted end-to-end tests of the main menu. Each test drives the running scene through Do
 * command strings (wait, call with an optional argument, tap, drag, key), then checks PlayerPrefs
 * values, which objects are shown, and the menu's texts, sprites and audio. PlayerPrefs are the
 * shared state: tests write keys such as level keys, TotalCoins, video counters, LastReward or
 * DailyBonus before the wait or menu call that should read them. Day turns a day offset into the
 * noon timestamp the daily-bonus tests store in LastReward.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : GameTest
{
    [Fact]
    public void FirstStartSetsDefaultsAndSetsUpTheAdSdk()
    {
        // No prefs are seeded before this wait, so every value checked below is whatever the first
        // start of the scene writes. Only the presence of Weapon4 is checked, not its value.
        Do("wait 0.1");
        Assert.Equal(0, PlayerPrefs.GetInt("TotalCoins"));
        Assert.Equal(1, PlayerPrefs.GetInt("sound"));
        Assert.Equal(1, PlayerPrefs.GetInt("music"));
        Assert.True(PlayerPrefs.HasKey("Weapon4"));
        Assert.Equal("0", Get<MainMenu>().TotalCoins[0].text);
        Assert.Contains("SuperADManager init", log.ToString());
        Assert.Contains("SuperADManager login", log.ToString());
    }

    [Fact]
    public void LevelSelectionShowsLocksAndStarsAndScrollsTheChapters()
    {
        Claimed();
        // Keys follow a "key of the level before" rule. Level1 opens Level2, so Level3 stays
        // locked. Level1001 opens Level1002 but not Level1003. StarsLevel1 = 2 should light
        // exactly two of Level1's star objects.
        PlayerPrefs.SetInt("Level1", 1);
        PlayerPrefs.SetInt("StarsLevel1", 2);
        PlayerPrefs.SetInt("Level1001", 1);
        Do("call MainMenu.PlayButton");
        Assert.True(Find("Level2").GetComponent<ButtonScript>().enabled);
        Assert.False(Find("Level3").GetComponent<ButtonScript>().enabled);
        // A locked level's button is tinted opaque black, and its ButtonScript is disabled.
        Assert.Equal(new Color(0f, 0f, 0f, 1f), Find("Level3").GetComponent<Image>().color);
        Assert.Equal(2, Find("Level1").transform.GetChild(1).GetComponent<LevelStars>().Stars.Count(s => s.activeSelf));
        Assert.False(Find("Level1002").transform.GetChild(2).gameObject.activeSelf);
        Assert.True(Find("Level1003").transform.GetChild(2).gameObject.activeSelf);

        // Tapping a locked level must not load anything, so after the wait the scene is still
        // MainMenu.
        Do("tap Level3", "wait 0.1");
        Assert.Equal("MainMenu", Scene);

        // Holding the right arrow for half a second should move the chapter content left, past x =
        // -100. A following left press must move it back towards a larger x.
        Do("call ScrollRectSnap.RightPointerDown", "wait 0.5", "call ScrollRectSnap.RightPointerUp");
        float x = Find("content").transform.localPosition.x;
        Assert.True(x < -100f);
        Do("call ScrollRectSnap.LeftPointerDown", "wait 0.1");
        Assert.True(Find("content").transform.localPosition.x > x);
    }

    /// <summary>
    /// Child 2 of a level button is the lock overlay and child 1 the opened state. Each row pairs a
    /// level with the key that opens it. The last row opens Levelno4001 by its own key.
    /// </summary>
    [Theory]
    [InlineData("Level1002", "Level1001")]
    [InlineData("2", "1")]
    [InlineData("Levelno4002", "Levelno4001")]
    [InlineData("Levelno4001", "Levelno4001")]
    public void ALockedLevelOpensByTheKeyOfTheLevelBefore(string level, string key)
    {
        Claimed();
        Do("call MainMenu.PlayButton");
        Assert.True(Find(level).transform.GetChild(2).gameObject.activeSelf);

        // The key is written only after Player.Start(null). Claimed and PlayButton then run again
        // so the level list is rebuilt with the key set.
        Player.Start(null);
        PlayerPrefs.SetInt(key, 1);
        Claimed();
        Do("call MainMenu.PlayButton");
        Assert.False(Find(level).transform.GetChild(2).gameObject.activeSelf);
        Assert.True(Find(level).transform.GetChild(1).gameObject.activeSelf);
    }


    [Fact]
    public void ALevelOpensThroughTheLoadingScreen()
    {
        Claimed();
        Do("call MainMenu.PlayButton");
        // OnPointerDown is called directly instead of a tap. Before any wait, LevelName must
        // already be saved and the loading screen shown in normal mode. The scene switch follows
        // on the next wait.
        Find("Level1").GetComponent<ButtonScript>().OnPointerDown(null);
        Assert.Equal("Level1", PlayerPrefs.GetString("LevelName"));
        Assert.False(Shows("LevelSelectionUI"));
        Assert.True(Shows("normalmodetxt"));
        Assert.False(Shows("trymodetxt"));
        Do("wait 0.1");
        Assert.Equal("Level1", Scene);
    }

    [Fact]
    public void SettingsToggleSoundMusicAndFireSide()
    {
        Claimed();
        MainMenu menu = Get<MainMenu>();
        // Sound starts on, with the toggleOn sprite. The fire-side text starts at its first value
        // and changes once FireButton becomes 1.
        Do("call MainMenu.OnClickSettings");
        Assert.True(Shows("SettingsUI"));
        Assert.Equal("toggleOn", menu.SoundButtonImage.sprite.name);
        Assert.Equal("左边", menu.fireOrientText.text);

        // With sound off, clicked must leave the click source silent. Turning sound back on lets
        // the same call play it.
        Do("call MainMenu.OnClickSound", "call MainMenu.clicked");
        Assert.Equal(0, PlayerPrefs.GetInt("sound"));
        Assert.Equal("toggleOff", menu.SoundButtonImage.sprite.name);
        Assert.False(menu.Clickedbutton.isPlaying);
        Do("call MainMenu.OnClickSound", "call MainMenu.clicked");
        Assert.True(menu.Clickedbutton.isPlaying);

        // The music toggle writes music = 0 and stops the background source. A second call
        // restarts it.
        Do("call MainMenu.OnClickMusic");
        Assert.Equal(0, PlayerPrefs.GetInt("music"));
        Assert.False(menu.BackgroundMusic.isPlaying);
        Do("call MainMenu.OnClickMusic");
        Assert.True(menu.BackgroundMusic.isPlaying);

        Do("call MainMenu.OnClickFireButton");
        Assert.Equal(1, PlayerPrefs.GetInt("FireButton"));
        Assert.Equal("右边", menu.fireOrientText.text);
        Do("call MainMenu.OnClickSettingsBack");
        Assert.True(Shows("MenuUI"));
    }

    [Fact]
    public void WeaponShopPreviewsTurnsBuysAndSelects()
    {
        Claimed();
        // The argument after a call command is passed to the method, so slot 1 is previewed. The
        // coin balance is 0 at this point.
        Do("call MainMenu.OnClickweaponry", "call MainMenu.OnClickWeaponPreview 1", "call MainMenu.LoadWeaponrySystem");
        Assert.True(Shows("BuyButton") && Shows("TryButton") && Shows("PriceTag"));
        Assert.True(Find("WeaponButton1").transform.GetChild(0).gameObject.activeSelf);
        Assert.False(Find("WeaponButton0").transform.GetChild(0).gameObject.activeSelf);

        // A drag without OnDraggerPointerDown must not turn the preview. Between down and up only
        // the previewed weapon turns; Weapon0 keeps the identity rotation.
        Do("drag 30 0");
        Assert.Equal(Quaternion.identity, Find("Weapon1").transform.rotation);
        Do("call MainMenu.OnDraggerPointerDown", "drag 30 0", "call MainMenu.OnDraggerPointerUp");
        Assert.NotEqual(Quaternion.identity, Find("Weapon1").transform.rotation);
        Assert.Equal(Quaternion.identity, Find("Weapon0").transform.rotation);

        // Weapon 1 costs 1500, so 0 coins opens NoMoney and nothing is bought. With 2000 coins the
        // purchase leaves 500. It also makes weapon 1 current, so neither Buy nor Select is shown.
        Do("call MainMenu.OnClickBuyWeapon");
        Assert.True(Shows("NoMoney"));
        Assert.Equal(0, PlayerPrefs.GetInt("Weapon1"));
        PlayerPrefs.SetInt("TotalCoins", 2000);
        Do("call MainMenu.OnClickNoMoreCoinsNo");
        Assert.True(Shows("weaponryUI"));
        Do("call MainMenu.OnClickBuyWeapon");
        Assert.Equal(1, PlayerPrefs.GetInt("Weapon1"));
        Assert.Equal(1, PlayerPrefs.GetInt("CurrentWeapon"));
        Assert.Equal("500", Text("Coins"));
        Assert.False(Shows("BuyButton") || Shows("SelectButton"));

        // Weapon 0 is owned but no longer current, so its preview offers Select. Selecting it
        // hides Select again.
        Do("call MainMenu.OnClickWeaponPreview 0", "call MainMenu.LoadWeaponrySystem");
        Assert.True(Shows("SelectButton"));
        Do("call MainMenu.OnClickSelectWeapon 0");
        Assert.Equal(0, PlayerPrefs.GetInt("CurrentWeapon"));
        Assert.False(Shows("SelectButton"));
    }

    [Fact]
    public void WeaponsAndCharactersCostTheirSlotTimesAThousandAndFiveHundred()
    {
        Claimed();
        MainMenu menu = Get<MainMenu>();
        // The price of slot i is i*1000 + 500. For slot 3, 3499 coins fails and 3500 succeeds,
        // leaving exactly 0. Closing NoMoney between the two tries keeps the shop usable.
        for (int i = 1; i <= 9; i++)
        {
            PlayerPrefs.SetInt("TotalCoins", i * 1000 + 499);
            menu.OnClickWeaponPreview(i);
            menu.OnClickBuyWeapon();
            Assert.Equal(0, PlayerPrefs.GetInt("Weapon" + i));
            Assert.True(menu.NoMoney.activeSelf);
            menu.OnClickNoMoreCoinsNo();
            PlayerPrefs.SetInt("TotalCoins", i * 1000 + 500);
            menu.OnClickBuyWeapon();
            Assert.Equal(1, PlayerPrefs.GetInt("Weapon" + i));
            Assert.Equal(0, PlayerPrefs.GetInt("TotalCoins"));
        }
        // Characters use the same price rule for slots 1 to 6. A failed buy hides CharacterUI
        // behind NoMoney, and a successful buy also makes that character current.
        for (int i = 1; i <= 6; i++)
        {
            menu.OnClickCharacters();
            PlayerPrefs.SetInt("TotalCoins", i * 1000 + 499);
            menu.OnClickBuyCharacter(i);
            Assert.Equal(0, PlayerPrefs.GetInt("Character" + i));
            Assert.True(menu.NoMoney.activeSelf);
            Assert.False(menu.CharacterUI.activeSelf);
            PlayerPrefs.SetInt("TotalCoins", i * 1000 + 500);
            menu.OnClickBuyCharacter(i);
            Assert.Equal(1, PlayerPrefs.GetInt("Character" + i));
            Assert.Equal(i, PlayerPrefs.GetInt("CurrentCharacter"));
            Assert.Equal(0, PlayerPrefs.GetInt("TotalCoins"));
        }
    }

    [Fact]
    public void AWeaponVideoCountsAndCoolsDownTheVideoButton()
    {
        Claimed();
        MainMenu menu = Get<MainMenu>();
        Button button = menu.WatchRewardedAd.GetComponent<Button>();
        Do("call MainMenu.OnClickweaponry", "call MainMenu.OnClickWeaponPreview 1", "call MainMenu.LoadWeaponrySystem");
        // The "not available" text starts hidden. After a two-second wait the video button must be
        // interactable, and weapon 1 needs 3 videos.
        Assert.False(menu.notavlibletxt.activeSelf);
        Do("wait 2");
        Assert.True(button.interactable && menu.avlibletxt.activeSelf && !menu.notavlibletxt.activeSelf);
        Assert.Equal("3", menu.TotalvideoCount.text);

        // One watch writes secondweaponvideo = 1, shows "1" and locks the button. Timing from the
        // watch: about 29.1 s later it is still locked; about 32.6 s later it is available again.
        Do("call MainMenu.WatchWeaponvideo", "wait 0.1");
        Assert.Equal(1, PlayerPrefs.GetInt("secondweaponvideo"));
        Assert.Equal("1", menu.videocount.text);
        Assert.True(!button.interactable && !menu.avlibletxt.activeSelf && menu.notavlibletxt.activeSelf);
        Do("wait 29");
        Assert.False(button.interactable);
        Do("wait 3.5");
        Assert.True(button.interactable && menu.avlibletxt.activeSelf && !menu.notavlibletxt.activeSelf);
    }

    /// <summary>
    /// Each row gives a slot, its own counter key and the videos it needs. Seeding count - 2 means
    /// the first watch leaves it one short and the second unlocks it. For slot 4: 8, then 9 (still
    /// locked), then 10 (Weapon4 = 1, video button hidden).
    /// </summary>
    [Theory]
    [InlineData(1, "secondweaponvideo", 3)]
    [InlineData(2, "thirdweaponvideo", 6)]
    [InlineData(4, "fifthweaponvideo", 10)]
    [InlineData(6, "seventhweaponvideo", 15)]
    [InlineData(8, "ninethweaponvideo", 19)]
    public void AWeaponUnlocksOnItsVideoCount(int slot, string counter, int count)
    {
        Claimed();
        PlayerPrefs.SetInt(counter, count - 2);
        Do("call MainMenu.OnClickweaponry", "call MainMenu.OnClickWeaponPreview " + slot, "call MainMenu.LoadWeaponrySystem");
        Assert.Equal(count.ToString(), Get<MainMenu>().TotalvideoCount.text);
        Do("call MainMenu.WatchWeaponvideo", "wait 0.1");
        Assert.Equal(0, PlayerPrefs.GetInt("Weapon" + slot));
        Do("call MainMenu.WatchWeaponvideo", "wait 0.1");
        Assert.Equal(1, PlayerPrefs.GetInt("Weapon" + slot));
        Assert.False(Shows("WatchRewardedAd"));
    }

    [Fact]
    public void CharacterShopBuysAndSelects()
    {
        Claimed();
        MainMenu menu = Get<MainMenu>();
        PlayerPrefs.SetInt("TotalCoins", 2000);
        // Character 1 costs 1500, so 2000 coins leave 500. Buying also selects it. Character 0's
        // state moves from selected to a Select button, and character 0 never offers Buy.
        Do("call MainMenu.OnClickCharacters", "call MainMenu.OnClickBuyCharacter 1");
        Assert.Equal(1, PlayerPrefs.GetInt("Character1"));
        Assert.Equal(500, PlayerPrefs.GetInt("TotalCoins"));
        Assert.True(menu.cSelectedState[1].activeSelf && menu.cSelectButton[0].activeSelf);
        Assert.False(menu.cBuyButton[0].activeSelf);

        Do("call MainMenu.OnClickSelectCharacter 0");
        Assert.True(menu.cSelectedState[0].activeSelf && menu.cSelectButton[1].activeSelf);
        // Character 2 costs 2500, more than the 500 left. Closing NoMoney must return to the
        // character shop, not the weapon shop.
        Do("call MainMenu.OnClickBuyCharacter 2");
        Assert.True(Shows("NoMoney"));
        Assert.False(Shows("CharacterUI"));
        Assert.Equal(0, PlayerPrefs.GetInt("Character2"));
        Do("call MainMenu.OnClickNoMoreCoinsNo");
        Assert.True(Shows("CharacterUI"));
        Assert.False(Shows("weaponryUI"));
    }

    [Fact]
    public void TryingAWeaponOrCharacterComesBackToItsShopWithTheCoins()
    {
        Claimed();
        // Trying a weapon costs nothing. The try scene shows the tried weapon with the default
        // Character0, and going back returns to weaponryUI with the 500 coins unchanged.
        PlayerPrefs.SetInt("TotalCoins", 500);
        Do("call MainMenu.OnClickweaponry", "call MainMenu.OnClickWeaponPreview 3");
        Get<MainMenu>().OnClickTryWeapon();
        Assert.True(Shows("trymodetxt"));
        Assert.False(Shows("normalmodetxt"));
        Do("wait 0.1");
        Assert.Equal("WeaponsTest", Scene);
        Assert.True(Shows("Weapon3") && Shows("Character0"));
        Assert.False(Shows("Weapon0"));
        Do("call TryScene.OnClickGoBack", "wait 0.1");
        Assert.Equal("MainMenu", Scene);
        Assert.True(Shows("weaponryUI"));
        Assert.Equal("500", Text("Coins"));

        // A character try pairs the tried character with Weapon0, and ending it returns to
        // CharacterUI.
        Do("call MainMenu.OnClickweaponryBack", "call MainMenu.OnClickCharacters", "call MainMenu.OnClickTryCharacter 2", "wait 0.1");
        Assert.True(Shows("Character2") && Shows("Weapon0"));
        // Out of shots in a try-out goes back too.
        Do("call InGameUI.Shoot", "call InGameUI.Shoot", "call InGameUI.Shoot", "wait 0.1");
        Assert.Equal("MainMenu", Scene);
        Assert.True(Shows("CharacterUI"));
    }

    [Fact]
    public void CoinVideosPayAHundredCoins()
    {
        Claimed();
        Do("call MainMenu.OnClickCoinShop");
        Assert.True(Shows("CoinShopUI"));
        // Each coin video adds 100, whether it comes through watchvideo or dailyrewardvideo. The
        // Coins text follows the stored total.
        Do("call MainMenu.watchvideo 1", "wait 0.1");
        Assert.Equal(100, PlayerPrefs.GetInt("TotalCoins"));
        Assert.Equal("100", Text("Coins"));
        Do("call MainMenu.dailyrewardvideo 1", "wait 0.1");
        Assert.Equal(200, PlayerPrefs.GetInt("TotalCoins"));
        Do("call MainMenu.OnClickCoinShopBack");
        Assert.True(Shows("MenuUI"));
    }

    [Fact]
    public void DailyBonusFirstDayPaysOnceAndGoesBackToTheMenu()
    {
        // Claimed is not called here, so on start the bonus panel covers the menu and day 1 is the
        // selected item.
        Do("wait 0.1");
        DailyBonusManager bonus = Get<DailyBonusManager>();
        Assert.True(Shows("dailyBonusPanel"));
        Assert.False(Shows("MenuUI"));
        Assert.True(bonus.dailyBonusItems[0].anim.GetBool("Selected"));
        // The day 1 claim pays 200 and moves DailyBonus to 2. LastReward holds the claim time
        // within five seconds of Now, and the claim button is hidden.
        Do("call DailyBonusManager.Claim");
        Assert.Equal(200, PlayerPrefs.GetInt("TotalCoins"));
        Assert.Equal(2, PlayerPrefs.GetInt("DailyBonus"));
        Assert.InRange(PlayerPrefs.GetInt("LastReward"), Now - 5, Now);
        Assert.True(bonus.dailyBonusItems[0].awarded.activeSelf);
        Assert.False(Shows("Claimbutton"));
        Do("wait 2");
        Assert.True(Shows("MenuUI"));
        Assert.False(Shows("dailyBonusPanel"));

        // Reloading the scene on the same day must not offer the bonus again.
        UnityEngine.SceneManagement.SceneManager.LoadScene("MainMenu");
        Do("wait 0.1");
        Assert.False(Shows("dailyBonusPanel"));
    }

    /// <summary>
    /// DailyBonus is the day to offer next. Claimed yesterday on day 5: day 5 is selected and items
    /// 1 to 4 are marked awarded. A gap of three days, or day 31 after the last day, starts again
    /// at day 1 with none awarded.
    /// </summary>
    [Theory]
    [InlineData(1, 5, 5)]
    [InlineData(3, 5, 1)]
    [InlineData(1, 31, 1)]
    public void DailyBonusGoesOnTheNextDayAndStartsAgainAfterMissedDaysOrTheLastDay(int daysAgo, int day, int offered)
    {
        PlayerPrefs.SetInt("LastReward", Day(-daysAgo));
        PlayerPrefs.SetInt("DailyBonus", day);
        Do("wait 0.1");
        DailyBonusItem[] items = Get<DailyBonusManager>().dailyBonusItems;
        Assert.True(items[offered - 1].anim.GetBool("Selected"));
        Assert.Equal(offered - 1, items.Count(i => i.awarded.activeSelf));
    }

    [Fact]
    public void EachDayGivesItsReward()
    {
        // Index day - 1 holds that day's coins. The zeros fall on days that unlock an item
        // instead. Each entry in unlocks reads "day kind slot"; for "11 Weapon 3" the test checks
        // Weapon3 = 1 and CurrentWeapon = 3.
        int[] coins = { 200, 0, 300, 400, 0, 500, 600, 0, 700, 800, 0, 900, 1000, 1100, 0, 1200, 1300, 0, 1400, 1500, 1500, 0, 1500, 1500, 0, 1500, 1500, 1500, 1500, 1500 };
        string[] unlocks = { "2 Character 1", "5 Weapon 2", "8 Character 2", "11 Weapon 3", "15 Character 3", "18 Weapon 4", "22 Character 4", "25 Weapon 5" };
        for (int day = 1; day <= 30; day++)
        {
            Player.Start(null);
            PlayerPrefs.SetInt("LastReward", Day(-1));
            PlayerPrefs.SetInt("DailyBonus", day);
            Do("wait 0.1", "call DailyBonusManager.Claim");
            // The total is compared with the day's reward alone, so each iteration relies on
            // starting from zero coins.
            Assert.Equal(coins[day - 1], PlayerPrefs.GetInt("TotalCoins"));
            string[] unlock = unlocks.Select(u => u.Split(' ')).FirstOrDefault(u => u[0] == day.ToString());
            if (unlock != null)
            {
                Assert.Equal(1, PlayerPrefs.GetInt(unlock[1] + unlock[2]));
                Assert.Equal(int.Parse(unlock[2]), PlayerPrefs.GetInt("Current" + unlock[1]));
            }
        }
    }

    [Theory]
    [InlineData("America/New_York", -3, true)]
    [InlineData("Asia/Tokyo", 0.5, false)]
    public void DailyBonusCountsDaysByTheLocalDate(string timeZone, double claimedAtHour, bool offered)
    {
        // TZ is read by .NET for the local zone, and ClearCachedData makes TimeZoneInfo.Local pick
        // up the change. The old value is restored in the finally block.
        string zone = Environment.GetEnvironmentVariable("TZ");
        Environment.SetEnvironmentVariable("TZ", timeZone);
        TimeZoneInfo.ClearCachedData();
        try
        {
            // Claimed yesterday at 21:00 in New York, already today in UTC; or today at 00:30 in
            // Tokyo, still yesterday in UTC.
            PlayerPrefs.SetInt("LastReward", (int)new DateTimeOffset(DateTime.Today.AddHours(claimedAtHour)).ToUnixTimeSeconds());
            PlayerPrefs.SetInt("DailyBonus", 3);
            Do("wait 0.1");
            // With DailyBonus = 3, the panel and the day 3 item show only when the stored claim
            // falls on an earlier local date.
            Assert.Equal(offered, Shows("dailyBonusPanel"));
            Assert.Equal(offered, Get<DailyBonusManager>().dailyBonusItems[2].anim.GetBool("Selected"));
        }
        finally
        {
            Environment.SetEnvironmentVariable("TZ", zone);
            TimeZoneInfo.ClearCachedData();
        }
    }

    [Fact]
    public void BackOpensTheExitDialogThroughTheAdSdkOnlyFromTheMenu()
    {
        Claimed();
        // Escape while the settings screen is open must not open the exit dialog. From the menu it
        // opens ExitUi in place of MenuUI.
        Do("call MainMenu.OnClickSettings", "key Escape", "wait 0.1");
        Assert.False(Shows("ExitUi"));
        Do("call MainMenu.OnClickSettingsBack", "key Escape", "wait 0.1");
        Assert.True(Shows("ExitUi"));
        Assert.False(Shows("MenuUI"));
        Do("call MainMenu.ExitNo");
        Assert.True(Shows("MenuUI"));
        // ExitNo returns to the menu; ExitYes must ask the engine to quit.
        Do("call MainMenu.ExitYes");
        Assert.True(Engine.quit);
    }

    [Fact]
    public void ShareGivesWeaponOneAndMoreGamesAndSdkLevelReachThePhone()
    {
        Claimed();
        // Only a share call with argument 1 grants Weapon1. An argument of 0 leaves it unowned.
        Do("call MainMenu.socialshare 0");
        Assert.Equal(0, PlayerPrefs.GetInt("Weapon1"));
        Do("call MainMenu.socialshare 1");
        Assert.Equal(1, PlayerPrefs.GetInt("Weapon1"));
        Do("call MainMenu.OnClickMoreGames");
        // More Games must write an OpenURL line to the log, and GetSDKLevel returns 30 in this
        // setup.
        Assert.Contains("OpenURL https://play.google.com/store/apps/developer?id=Example+Studio", log.ToString());
        Assert.Equal(30, Get<MainMenu>().GetSDKLevel());
    }

    [Fact]
    public void MenuCharacterHoldsTheCurrentWeapon()
    {
        Claimed();
        Do("wait 0.1");
        MenuCharacter hero = Get<MenuCharacter>();
        // Exactly one of the ten held weapons is active: index 0 by default. After selecting
        // weapon 4 and leaving the shop, only index 4 is active.
        Assert.Equal(new[] { 0 }, Enumerable.Range(0, 10).Where(i => hero.weapons[i].activeSelf));
        Assert.Equal(0, hero.GetComponent<Animator>().GetInteger("decide"));
        Do("call MainMenu.OnClickweaponry", "call MainMenu.OnClickSelectWeapon 4", "call MainMenu.OnClickweaponryBack");
        Assert.Equal(new[] { 4 }, Enumerable.Range(0, 10).Where(i => hero.weapons[i].activeSelf));
    }

    [Theory]
    [InlineData("Delete")]
    [InlineData("D")]
    public void ResetKeysDeleteEveryPref(string key)
    {
        // Both keys wipe all prefs, shown by TotalCoins and LastReward no longer existing after
        // the key press.
        Claimed();
        Do("wait 0.1");
        Do("key " + key);
        Assert.False(PlayerPrefs.HasKey("TotalCoins"));
        Assert.False(PlayerPrefs.HasKey("LastReward"));
    }

    /// <summary>
    /// The result is Unix seconds for local noon, days away from today. Day(-1) is yesterday at
    /// 12:00 local. Noon keeps the timestamp inside that local date even when it is read in UTC.
    /// </summary>
    static int Day(int days) { return (int)new DateTimeOffset(DateTime.Today.AddDays(days).AddHours(12)).ToUnixTimeSeconds(); }
}
