/*
 * Drives the start menu. It opens the shop and bonus panels one at a time, charges coins before
 * loading each paid mini-game, and grants coins when an ad pays out. For Unity Ads videos the
 * amount is chosen just before showing and kept in coinsToAdd; rewards from ADSComponent1 always
 * give 500. Any shortfall opens rewardPanel instead of loading the scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;


public class StartSceneScript : MonoBehaviour {
    public GameObject shopPanel;
    public GameObject bonusPanel;
    public GameObject rewardPanel;
    public Account gameAccount;
    public UnityAdsScript uAds;
    public GameObject challengesPanel;
    public ADSComponent1 ads;
    /// <summary>
    /// Set by WatchBigReward or WatchLitleReward before the ad, then read by UAds_onVideoShow; it
    /// stays 0 until one of them runs.
    /// </summary>
    private int coinsToAdd;

    // Use this for initialization
    void Start()
    {
        uAds.onVideoShow += UAds_onVideoShow;
        uAds.onVideoSkiped += UAds_onVideoSkiped;
        ads.onRewardGetted += Ads_onRewardGetted;
    }

   

    private void Ads_onRewardGetted()
    {
        StaticData.Coins += 500;
        rewardPanel.SetActive(false);
    }

    private void UAds_onVideoSkiped()
    {
        
    }

    private void UAds_onVideoShow()
    {
        StaticData.Coins += coinsToAdd;
        rewardPanel.SetActive(false);
    }

    public void toGP()
    {
        // Each account value opens its own store developer page; any other value does nothing.
        switch (gameAccount)
        {
            case Account.glamourForGames:
                Application.OpenURL("https://play.google.com/store/apps/developer?id=melvivio");
                break;
            case Account.talvaZo:
                Application.OpenURL("https://play.google.com/store/apps/developer?id=Academy.wish");
                break;
            default:
                break;
        }
    }
    public void Exit()
    {
        Application.Quit();
    }
	public void Play()
    {
        SceneManager.LoadScene("MainScene");
    }

    public void WatchBigReward()
    {
        coinsToAdd = 500;
        uAds.ShowAd();
    }
    public void WatchLitleReward()
    {
        coinsToAdd = 100;
        uAds.ShowRewardedAd();
    }

    public void LoadLavaLevel()
    {
        // Entry costs 20 coins here, 30 for spikes and 40 for ping-pong; with 19 coins the reward
        // panel opens and nothing is charged.
        if (StaticData.Coins < 20)
        {
            rewardPanel.SetActive(true);
            return;
        }

        StaticData.Coins -= 20;
        SceneManager.LoadScene("LavaGame");
    }

    public void LoadSpikesLevel()
    {
        if (StaticData.Coins < 30)
        {
            rewardPanel.SetActive(true);
            return;
        }

        StaticData.Coins -= 30;
        SceneManager.LoadScene("SpikesScene");
    }

    public void LoadPingPongLevel()
    {
        if (StaticData.Coins < 40)
        {
            rewardPanel.SetActive(true);
            return;
        }

        StaticData.Coins -= 40;
        SceneManager.LoadScene("PingPongScene");
    }

    public void ToogleShopPanel()
    {
        if (shopPanel.activeSelf)
        {
            shopPanel.SetActive(false);
        }
        else
        {
            shopPanel.SetActive(true);
            bonusPanel.SetActive(false);
        }
    }
    public void ToogleBonusPanel(int bonusType)
    {
        // Pressing the button for the bonus already on show closes the panel. Any other type
        // reloads it, keeping the panel's current spinner, and hides the shop.
        if (bonusPanel.activeSelf && bonusType == (int)bonusPanel.GetComponent<BonusPanelScript>().choosedBonus)
        {
            bonusPanel.SetActive(false);
        }
        else
        {
            bonusPanel.GetComponent<BonusPanelScript>().LoadPanel((BonusType)bonusType, bonusPanel.GetComponent<BonusPanelScript>().choosedSpinner);
            bonusPanel.SetActive(true);
            shopPanel.SetActive(false);
        }
    }

    
}
