/*
 * Builds each object, adds its scripts and fills every field they read before any Start runs,
 * because the scripts read those fields in Start. The objects list is the scene for everyone else:
 * Find looks names up in it, and Start, Update and Destroy send their messages down it in creation
 * order. Objects are started whether they are active or not; only Update skips inactive ones. The
 * constructor also makes "StartScene" the active scene name, which is how callers can tell whether
 * a script loaded another scene.
 */
using System.Collections.Generic;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Builds the start scene in code, as its scene file would in Unity: its objects, their scripts and
/// every field that the scripts read. Panels start closed; the spinner shop shows.
/// </summary>
public class StartScene
{
    public readonly List<GameObject> objects = new List<GameObject>();

    public StartScene()
    {
        // Done first so the active scene reads "StartScene" before any script runs; a level load
        // then shows up as a changed name.
        SceneManager.LoadScene("StartScene");

        StartSceneScript start = Add("StartScene").AddComponent<StartSceneScript>();
        start.gameAccount = Account.glamourForGames;
        // The panels are inactive, so Update skips their scripts until a script switches them on;
        // Start still reaches them.
        start.shopPanel = Add("ShopPanel", false);
        start.bonusPanel = Add("BonusPanel", false);
        start.bonusPanel.AddComponent<BonusPanelScript>();
        start.rewardPanel = Add("RewardPanel", false);
        start.challengesPanel = Add("ChallengesPanel", false);

        // This one object carries three scripts, so a Start sent to it runs their Start methods in
        // the order they are added here.
        GameObject ads = Add("Ads");
        ads.AddComponent<UnityAdsInitializer>();
        start.uAds = ads.AddComponent<UnityAdsScript>();
        start.ads = ads.AddComponent<ADSComponent1>();
        start.ads.bannerPos = AdPosition.Bottom;
        start.ads.debugText = AddText("AdsDebugText", "");

        // ShopScript sits on the inactive ShopPanel, so it starts but gets no Update until the
        // panel is opened.
        ShopScript shop = start.shopPanel.AddComponent<ShopScript>();
        // The tests expect this title back after the shop type is switched twice.
        shop.titleText = AddText("ShopTitle", "Спиннер");
        shop.spinnersShop = Add("SpinnersShop");
        shop.backgroundsShop = Add("BackgroundsShop", false);
        shop.spinners = new List<Button>();
        shop.lockers = new List<GameObject>();
        shop.spinner_checkboxes = new List<Image>();
        // The three lists are parallel: index i holds spinner i's button, locker and check image.
        // The Image is added before the Button because Button.image fetches it with GetComponent.
        for (int i = 0; i < 4; i++)
        {
            // Lockers start active; whether one hides is up to the shop's own code.
            GameObject spinner = Add("Spinner" + i);
            spinner.AddComponent<Image>();
            shop.spinners.Add(spinner.AddComponent<Button>());
            shop.lockers.Add(Add("Locker" + i));
            shop.spinner_checkboxes.Add(Add("SpinnerCheck" + i).AddComponent<Image>());
        }
        shop.backgrounds_lockers = new List<GameObject>();
        shop.backgrounds_checkboxes = new List<Image>();
        // Backgrounds get lockers and checks but no buttons; callers choose them by sending the
        // index as a message.
        for (int i = 0; i < 3; i++)
        {
            shop.backgrounds_lockers.Add(Add("BackgroundLocker" + i));
            shop.backgrounds_checkboxes.Add(Add("BackgroundCheck" + i).AddComponent<Image>());
        }
        shop.buySpinnerButton = Add("BuySpinnerButton", false);
        shop.buyBackgroundButton = Add("BuyBackgroundButton", false);
        shop.spinSpeedText = AddText("SpinSpeedText", "");
        shop.greaseText = AddText("GreaseText", "");
        shop.rotationtimeText = AddText("RotationTimeText", "");
        shop.spinnerCost = AddText("SpinnerCost", "");
        shop.coinsText = AddText("CoinsText", "");
        // This panel gets a UnityAdsScript of its own, separate from the one on Ads, so handlers
        // on one never hear the other's videos.
        shop.addCoinsPanel = Add("AddCoinsPanel", false);
        shop.uAds = shop.addCoinsPanel.AddComponent<UnityAdsScript>();

        SettingsPanelScript settings = Add("SettingsPanel").AddComponent<SettingsPanelScript>();
        settings.soundIcon = Add("SoundIcon").AddComponent<Image>();
        settings.musicIcon = Add("MusicIcon").AddComponent<Image>();

        GameObject effects = Add("Effects");
        // The AudioSource is added before SFXController; a test reads its volume after a frame.
        effects.AddComponent<AudioSource>();
        effects.AddComponent<SFXController>();

        GameObject title = Add("Title");
        // The Text is added before TextTranslator so that it already exists when the translator
        // starts.
        title.AddComponent<Text>();
        TextTranslator titleTranslator = title.AddComponent<TextTranslator>();
        titleTranslator.ruText = "Фиджет спиннер";
        titleTranslator.enText = "Fidget spinner";

        GameObject logo = Add("Logo");
        logo.AddComponent<Image>();
        ImageTranslator logoTranslator = logo.AddComponent<ImageTranslator>();
        // The sprites are built in code with distinct names, so a test can tell which one the
        // translator picked.
        logoTranslator.ruSprite = new Sprite { name = "logo_ru" };
        logoTranslator.enSprite = new Sprite { name = "logo_en" };
    }

    /// <summary>
    /// Every object goes through here, so all of them are started, updated, destroyed and found.
    /// Names should be unique, because Find returns the first match.
    /// </summary>
    GameObject Add(string name, bool active = true)
    {
        GameObject added = new GameObject(name);
        added.SetActive(active);
        objects.Add(added);
        return added;
    }

    Text AddText(string name, string text)
    {
        Text added = Add(name).AddComponent<Text>();
        added.text = text;
        return added;
    }

    /// <summary>
    /// Gives null when no object has the name; with duplicate names, the earliest one added wins.
    /// </summary>
    public GameObject Find(string name)
    {
        return objects.Find(found => found.name == name);
    }

    /// <summary>The engine's part as the scene starts: Start on every object.</summary>
    public void Start()
    {
        // Inactive objects are started too, so closed panels set up their state at once.
        foreach (GameObject found in objects)
            found.SendMessage("Start");
    }

    /// <summary>The engine's part as the scene unloads: OnDestroy on every object.</summary>
    public void Destroy()
    {
        // The active flag is not checked, so closed panels also get OnDestroy.
        foreach (GameObject found in objects)
            found.SendMessage("OnDestroy");
    }

    /// <summary>The engine's part in one frame: Update on the active objects.</summary>
    public void Update()
    {
        // Example: with ShopPanel off, its ShopScript Update does not run, so CoinsText keeps its
        // old value.
        foreach (GameObject found in objects)
            if (found.activeSelf)
                found.SendMessage("Update");
    }
}
