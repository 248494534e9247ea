/*
 * The engine state here is static and outlives a test: PlayerPrefs, the active scene, the two ad
 * viewer results and the quitting event. Each test therefore resets what it reads in the
 * constructor, and any test that changes a global puts it back or leaves it for the next
 * constructor to reset. Scripts are driven through Press, that is SendMessage, as the start drives
 * them, or through Button.onClick as a tap would. Log captures console output, which is where the
 * stubbed Debug.Log and the ad stubs write, so tests can check what was logged.
 */
using System;
using System.Globalization;
using System.IO;
using System.Reflection;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Each test starts from empty PlayerPrefs and a started start scene, built by the start's own
/// scene class, and presses its buttons as the start does; each scene is destroyed when done with.
/// </summary>
public class SceneTests : IDisposable
{
    StartScene scene;

    public SceneTests()
    {
        // This clears only the in-memory values, not the saved file. The tests then expect
        // StaticData to read zero coins, so StaticData is read back from these values.
        PlayerPrefs.DeleteAll();
        // Some tests set a skipped or unwatched video; this puts back the default of a video that
        // is watched to the end.
        Advertisement.viewerResult = ShowResult.Finished;
        RewardBasedVideoAd.Instance.viewerWatches = true;
        // The constructor makes "StartScene" active again, undoing any level a previous test
        // loaded.
        scene = new StartScene();
        scene.Start();
    }

    public void Dispose()
    {
        // Tests that rebuild the scene destroy the old one themselves, so every scene built here
        // gets its OnDestroy exactly once.
        scene.Destroy();
    }

    GameObject Find(string name)
    {
        return scene.Find(name);
    }

    /// <summary>
    /// Throws NullReferenceException when no object has the name, because Find then gives null.
    /// </summary>
    T Get<T>(string name) where T : Component
    {
        return Find(name).GetComponent<T>();
    }

    /// <summary>
    /// With no value, null reaches the method if it takes a parameter, and is ignored if it takes
    /// none.
    /// </summary>
    void Press(string name, string method, object value = null)
    {
        Find(name).SendMessage(method, value);
    }

    /// <summary>
    /// The finally block restores the real console even if the action throws, so a failed test
    /// leaves later output visible.
    /// </summary>
    static string Log(Action action)
    {
        TextWriter console = Console.Out;
        StringWriter log = new StringWriter();
        Console.SetOut(log);
        try
        {
            action();
        }
        finally
        {
            Console.SetOut(console);
        }
        return log.ToString();
    }

    [Fact]
    public void PlayLoadsTheMainScene()
    {
        Press("StartScene", "Play");
        Assert.Equal("MainScene", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void ExitQuitsTheGame()
    {
        bool quit = false;
        Action onQuit = () => quit = true;
        Application.quitting += onQuit;
        Press("StartScene", "Exit");
        Application.quitting -= onQuit;
        Assert.True(quit);
    }

    [Fact]
    public void StorePageFollowsTheAccount()
    {
        StartSceneScript start = Get<StartSceneScript>("StartScene");
        Assert.Contains("developer?id=melvivio", Log(() => start.toGP()));
        start.gameAccount = Account.talvaZo;
        Assert.Contains("developer?id=Academy.wish", Log(() => start.toGP()));
        // A value outside the enum must open no page at all, so nothing is logged.
        start.gameAccount = (Account)7;
        Assert.Equal("", Log(() => start.toGP()));
    }

    [Fact]
    public void BigRewardPaysOnlyAWatchedVideo()
    {
        // The panel is opened by hand so that closing it can be seen as the sign of a paid reward.
        Find("RewardPanel").SetActive(true);
        // A skipped video pays nothing and leaves the panel open; the finished one pays 500 and
        // closes it.
        Advertisement.viewerResult = ShowResult.Skipped;
        Press("StartScene", "WatchBigReward");
        Assert.Equal(0, StaticData.Coins);
        Assert.True(Find("RewardPanel").activeSelf);

        Advertisement.viewerResult = ShowResult.Finished;
        Press("StartScene", "WatchBigReward");
        Assert.Equal(500, StaticData.Coins);
        Assert.False(Find("RewardPanel").activeSelf);
    }

    [Fact]
    public void LittleRewardPaysAHundred()
    {
        Find("RewardPanel").SetActive(true);
        Press("StartScene", "WatchLitleReward");
        Assert.Equal(100, StaticData.Coins);
        Assert.False(Find("RewardPanel").activeSelf);
    }

    [Fact]
    public void GoogleRewardedVideoPaysOnlyAWatchedVideo()
    {
        Find("RewardPanel").SetActive(true);
        // With no OnAdRewarded raised, neither the coins nor the panel change.
        RewardBasedVideoAd.Instance.viewerWatches = false;
        Press("Ads", "ShowRewardInterstitial");
        Assert.Equal(0, StaticData.Coins);
        Assert.True(Find("RewardPanel").activeSelf);

        RewardBasedVideoAd.Instance.viewerWatches = true;
        Press("Ads", "ShowRewardInterstitial");
        Assert.Equal(500, StaticData.Coins);
        Assert.False(Find("RewardPanel").activeSelf);
    }

    [Fact]
    public void LevelsCostCoinsOrOpenTheRewardPanel()
    {
        // The three levels cost 90 between them: 100 − 90 = 10 left. Ping pong then costs more
        // than 10.
        StaticData.Coins = 100;
        Press("StartScene", "LoadLavaLevel");
        Assert.Equal("LavaGame", SceneManager.GetActiveScene().name);
        Press("StartScene", "LoadSpikesLevel");
        Assert.Equal("SpikesScene", SceneManager.GetActiveScene().name);
        Press("StartScene", "LoadPingPongLevel");
        Assert.Equal("PingPongScene", SceneManager.GetActiveScene().name);
        Assert.Equal(10, StaticData.Coins);

        // The scene name is set back first, so an unchanged name proves the second load did not
        // happen.
        SceneManager.LoadScene("StartScene");
        Press("StartScene", "LoadPingPongLevel");
        Assert.Equal(10, StaticData.Coins);
        Assert.Equal("StartScene", SceneManager.GetActiveScene().name);
        Assert.True(Find("RewardPanel").activeSelf);
    }

    [Fact]
    public void ShopPanelTogglesAndClosesTheBonusPanel()
    {
        Find("BonusPanel").SetActive(true);
        Press("StartScene", "ToogleShopPanel");
        Assert.True(Find("ShopPanel").activeSelf);
        Assert.False(Find("BonusPanel").activeSelf);
        Press("StartScene", "ToogleShopPanel");
        Assert.False(Find("ShopPanel").activeSelf);
    }

    [Fact]
    public void BonusPanelSwitchesTypeAndClosesOnTheSameType()
    {
        Find("ShopPanel").SetActive(true);
        // The bonus is sent as an int, as a typed line in the start would send it.
        Press("StartScene", "ToogleBonusPanel", (int)BonusType.Grease);
        Assert.True(Find("BonusPanel").activeSelf);
        Assert.False(Find("ShopPanel").activeSelf);
        Assert.Equal(BonusType.Grease, Get<BonusPanelScript>("BonusPanel").choosedBonus);

        Press("StartScene", "ToogleBonusPanel", (int)BonusType.SpinTime);
        Assert.True(Find("BonusPanel").activeSelf);
        Assert.Equal(BonusType.SpinTime, Get<BonusPanelScript>("BonusPanel").choosedBonus);

        // Sending the type already shown closes the panel instead of switching it.
        Press("StartScene", "ToogleBonusPanel", (int)BonusType.SpinTime);
        Assert.False(Find("BonusPanel").activeSelf);
    }

    [Fact]
    public void ShopOpensOnTheSavedSpinner()
    {
        // The default state: spinner 0 and background 0 are unlocked and chosen, and index 1 of
        // each is still locked.
        Assert.Equal("4", Get<Button>("Spinner3").image.sprite.name);
        Assert.False(Find("Locker0").activeSelf);
        Assert.True(Find("Locker1").activeSelf);
        Assert.False(Find("BackgroundLocker0").activeSelf);
        Assert.True(Find("BackgroundLocker1").activeSelf);
        Assert.Equal("ok", Get<Image>("BackgroundCheck0").sprite.name);

        // The choice is saved and the scene rebuilt, so the shop's Start has to read it back.
        StaticData.UnlockSpinner(2);
        StaticData.ChoosedSpinner = 2;
        scene.Destroy();
        scene = new StartScene();
        scene.Start();
        Assert.Equal("350", Get<Text>("SpinnerCost").text);
        Assert.Equal("ok", Get<Image>("SpinnerCheck2").sprite.name);
        // The check image of an unlocked spinner that is not chosen gets the "field_ok" sprite.
        Assert.Equal("field_ok", Get<Image>("SpinnerCheck0").sprite.name);
        Assert.False(Find("BuySpinnerButton").activeSelf);
    }

    [Fact]
    public void SpinnerButtonShowsItsOwnSpinner()
    {
        Assert.Equal("20/s", Get<Text>("SpinSpeedText").text);

        // onClick listeners come from the shop's own Start, since the scene adds none.
        Get<Button>("Spinner2").onClick.Invoke();
        Assert.Equal("350", Get<Text>("SpinnerCost").text);
        // Grease varies between runs, so only its range is checked.
        Assert.InRange(int.Parse(Get<Text>("GreaseText").text), 25, 34);
        Assert.True(Find("BuySpinnerButton").activeSelf);
        // Viewing a locked spinner does not choose it.
        Assert.Equal(0, StaticData.ChoosedSpinner);

        StaticData.UnlockSpinner(1);
        Get<Button>("Spinner1").onClick.Invoke();
        Assert.False(Find("BuySpinnerButton").activeSelf);
        Assert.Equal(1, StaticData.ChoosedSpinner);
        Assert.Equal("ok", Get<Image>("SpinnerCheck1").sprite.name);
    }

    [Fact]
    public void BuyingASpinnerUnlocksIt()
    {
        // Spinner 3 costs 400: 1000 − 400 = 600.
        StaticData.Coins = 1000;
        Press("ShopPanel", "OnSpinnerChoose", 3);
        Press("ShopPanel", "BuySpinner");
        Assert.Equal(600, StaticData.Coins);
        Assert.True(StaticData.isSpinerUnlocked(3));
        Assert.False(Find("Locker3").activeSelf);
        Assert.Equal(10, StaticData.AddingSpinnerCost);

        // Once the spinner is bought, the buy button hides and a second press spends nothing.
        Assert.False(Find("BuySpinnerButton").activeSelf);
        Press("ShopPanel", "BuySpinner");
        Assert.Equal(600, StaticData.Coins);
    }

    [Fact]
    public void BuySpinnerSpendsNothingWithoutALockedSpinnerOrTheCoins()
    {
        // With no locked spinner on view, buying does nothing; spinner 2 costs 350, which is more
        // than 300, so the coin panel opens instead.
        StaticData.Coins = 300;
        Press("ShopPanel", "BuySpinner");
        Assert.Equal(300, StaticData.Coins);

        Press("ShopPanel", "OnSpinnerChoose", 2);
        Press("ShopPanel", "BuySpinner");
        Assert.Equal(300, StaticData.Coins);
        Assert.False(StaticData.isSpinerUnlocked(2));
        Assert.True(Find("AddCoinsPanel").activeSelf);
    }

    [Fact]
    public void BackgroundsAreBoughtThenChosen()
    {
        // Background 1 costs 125: 200 − 125 = 75.
        StaticData.Coins = 200;
        Press("ShopPanel", "OnBackgroundChoose", 1);
        Assert.True(Find("BuyBackgroundButton").activeSelf);
        Press("ShopPanel", "BuyBackground");
        Assert.Equal(75, StaticData.Coins);
        Assert.False(Find("BackgroundLocker1").activeSelf);
        Assert.False(Find("BuyBackgroundButton").activeSelf);
        // Buying what is already owned neither charges nor opens the coin panel.
        Press("ShopPanel", "BuyBackground");
        Assert.Equal(75, StaticData.Coins);
        Assert.False(Find("AddCoinsPanel").activeSelf);

        Press("ShopPanel", "OnBackgroundChoose", 1);
        Assert.False(Find("BuyBackgroundButton").activeSelf);
        Assert.Equal(1, StaticData.ChoosedBackground);
        Assert.Equal("ok", Get<Image>("BackgroundCheck1").sprite.name);

        // Background 2 costs more than the 75 left, so it opens the coin panel instead.
        Press("ShopPanel", "OnBackgroundChoose", 2);
        Press("ShopPanel", "BuyBackground");
        Assert.Equal(75, StaticData.Coins);
        Assert.False(StaticData.isBackgoroundUnlocked(2));
        Assert.True(Find("AddCoinsPanel").activeSelf);
    }

    [Fact]
    public void ChangeTypeSwapsTheShops()
    {
        // Each call swaps which shop shows and sets the title to match.
        Press("ShopPanel", "ChangeType");
        Assert.True(Find("BackgroundsShop").activeSelf);
        Assert.False(Find("SpinnersShop").activeSelf);
        Assert.Equal("Фон", Get<Text>("ShopTitle").text);

        Press("ShopPanel", "ChangeType");
        Assert.True(Find("SpinnersShop").activeSelf);
        Assert.False(Find("BackgroundsShop").activeSelf);
        Assert.Equal("Спиннер", Get<Text>("ShopTitle").text);
    }

    [Fact]
    public void ShopVideoPaysAHundredAndASkippedOneOnlyClosesThePanel()
    {
        // ShowAd goes to the panel's own UnityAdsScript: a finished video pays 100 and closes the
        // panel.
        Find("AddCoinsPanel").SetActive(true);
        Press("AddCoinsPanel", "ShowAd");
        Assert.Equal(100, StaticData.Coins);
        Assert.False(Find("AddCoinsPanel").activeSelf);

        Find("AddCoinsPanel").SetActive(true);
        // A skipped video closes the panel too, but pays nothing.
        Advertisement.viewerResult = ShowResult.Skipped;
        Press("AddCoinsPanel", "ShowAd");
        Assert.Equal(100, StaticData.Coins);
        Assert.False(Find("AddCoinsPanel").activeSelf);
    }

    [Fact]
    public void FramesShowTheCoinsAndTheEffectsVolume()
    {
        // ShopPanel is switched on first, or Update would skip ShopScript and CoinsText would not
        // change.
        Find("ShopPanel").SetActive(true);
        StaticData.Coins = 42;
        StaticData.Sound = 0.25f;
        scene.Update();
        Assert.Equal("42", Get<Text>("CoinsText").text);
        Assert.Equal(0.25f, Get<AudioSource>("Effects").volume);
    }

    [Fact]
    public void SettingsSwitchSoundAndMusicWithTheirIcons()
    {
        // Sound goes 1 → 0 → 1 and the icon follows; music is kept under the "Music" key.
        Press("SettingsPanel", "ToogleSound");
        Assert.Equal(0f, StaticData.Sound);
        Assert.Equal("b_sound_off", Get<Image>("SoundIcon").sprite.name);
        Press("SettingsPanel", "ToogleSound");
        Assert.Equal(1f, StaticData.Sound);
        Assert.Equal("b_sound", Get<Image>("SoundIcon").sprite.name);

        Press("SettingsPanel", "ToogleMusic");
        Assert.Equal(0f, PlayerPrefs.GetFloat("Music"));
        Assert.Equal("b_music_off", Get<Image>("MusicIcon").sprite.name);
    }

    [Theory]
    [InlineData("ru-RU", "Фиджет спиннер", "logo_ru")]
    [InlineData("en-US", "Fidget spinner", "logo_en")]
    public void LabelsFollowTheSystemLanguage(string culture, string title, string logo)
    {
        CultureInfo machine = CultureInfo.CurrentUICulture;
        // Application.systemLanguage reads this culture; the finally block restores it so later
        // tests see the machine's own language.
        CultureInfo.CurrentUICulture = new CultureInfo(culture);
        try
        {
            // The scene already started under the machine's culture, so Start is sent again to
            // pick up the new one.
            Find("Title").SendMessage("Start");
            Find("Logo").SendMessage("Start");
            Assert.Equal(title, Get<Text>("Title").text);
            Assert.Equal(logo, Get<Image>("Logo").sprite.name);
            Assert.Equal(culture == "ru-RU", StaticData.isRussian());
        }
        finally
        {
            CultureInfo.CurrentUICulture = machine;
        }
    }

    [Fact]
    public void DragRaisesItsVectors()
    {
        // The trigger stands alone and is called directly, outside any scene.
        CustomEventTrigger trigger = new GameObject("Drag").AddComponent<CustomEventTrigger>();
        Vector2 dragged = default(Vector2), ended = default(Vector2), pressed = default(Vector2);
        trigger.onDragEvent += delta => dragged = delta;
        trigger.onEndDragging += shift => ended = shift;
        trigger.onPointerDownEvent += position => pressed = position;

        trigger.OnPointerDown(new PointerEventData { position = new Vector2(7, 8) });
        trigger.OnBeginDrag(new PointerEventData { position = new Vector2(100, 200) });
        trigger.OnDrag(new PointerEventData { delta = new Vector2(5, -3) });
        // The end shift is the end position minus the begin position: (160 − 100, 180 − 200) =
        // (60, −20).
        trigger.OnEndDrag(new PointerEventData { position = new Vector2(160, 180) });

        Assert.Equal(new Vector2(7, 8), pressed);
        Assert.Equal(new Vector2(5, -3), dragged);
        Assert.Equal(new Vector2(60, -20), ended);
    }

    [Fact]
    public void AdsStartByRequestingABannerAnInterstitialAndAVideo()
    {
        // The private static instance is cleared through reflection, so the Instance getter has to
        // supply a new one.
        typeof(ADSComponent1).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        Assert.NotNull(ADSComponent1.Instance);

        StartScene fresh = new StartScene();
        // The logs come from the stubs: the banner stub prints its position and each ad stub
        // prints when it loads.
        string log = Log(() => fresh.Find("Ads").SendMessage("Start"));
        // This second scene is destroyed here; the fixture's own scene is destroyed in Dispose.
        fresh.Destroy();
        Assert.Contains("Banner at Bottom", log);
        Assert.Contains("Banner request has successfully loaded", log);
        Assert.Contains("Interstitial is loaded successfully", log);
        Assert.Contains("RewardBasedVideoAd YOUR_REWARDED_AD_UNIT_ID loaded", log);
    }

    [Fact]
    public void ClosedInterstitialIsReplaced()
    {
        string log = Log(() => Press("Ads", "PressForInterstitial"));
        int closed = log.IndexOf("Interstitial is closed");
        Assert.True(closed >= 0);
        // The new load must be logged after the close, so a closed interstitial is replaced by a
        // new one.
        Assert.True(log.IndexOf("Interstitial is loaded successfully", closed) > closed);
    }

    [Fact]
    public void NoUnityVideoShowsBeforeUnityAdsStarts()
    {
        // Unity Ads is marked as not started, and only StartSceneScript gets Start, so no
        // initializer runs before the first reward.
        Advertisement.isInitialized = false;
        scene.Destroy();
        scene = new StartScene();
        Press("StartScene", "Start");
        Press("StartScene", "WatchBigReward");
        Assert.Equal(0, StaticData.Coins);

        // Starting Ads runs the initializer, after which the same reward pays 500.
        string log = Log(() => Press("Ads", "Start"));
        Assert.Contains("game id YOUR_ANDROID_GAME_ID, test mode False", log);
        Press("StartScene", "WatchBigReward");
        Assert.Equal(500, StaticData.Coins);
    }
}
