using UnityEngine;
using GoogleMobileAds.Api;
using UnityEngine.UI;
/// <summary>
/// Wraps the banner, interstitial and rewarded video ads. The first instance to run Start becomes
/// the shared Instance; asked for before that, Instance adds one to a new GameObject.
/// </summary>
public class ADSComponent1 : MonoBehaviour
{
    public UnityEngine.UI.Text debugText;
    public AdPosition bannerPos;
    private BannerView bannerView;
    private RewardBasedVideoAd rewardBasedVideo;
    private InterstitialAd interstitial;
    private GameObject senderGO;

    public event EmptyHandler onRewardGetted;

    private static ADSComponent1 instance;
    public static ADSComponent1 Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new GameObject("ADSComponent1").AddComponent<ADSComponent1>();
            }
            return instance;

        }
    }

    // Use this for initialization
    void Start()
    {
        // Only the first started component is kept as Instance, but every instance still requests
        // its own ads below.
        if (instance == null)
        {
            instance = this;
        }

        RequestBanner();
        RequestInterstitial();
        RequestRewardBasedVideo();
    }
    /// <summary>
    /// Does nothing until the interstitial has finished loading.
    /// </summary>
    public void PressForInterstitial()
    {
        if (interstitial.IsLoaded())
            interstitial.Show();
    }
    /// <summary>
    /// Unless the video has loaded, nothing is shown. onRewardGetted is raised only when the video
    /// pays its reward (RewardBasedVideo_OnAdRewarded).
    /// </summary>
    public void ShowRewardInterstitial()
    {
        if (rewardBasedVideo.IsLoaded())
        {
            rewardBasedVideo.Show();
        }
    }
    private void RequestBanner()
    {
        string adUnitId = "YOUR_BANNER_AD_UNIT_ID";
        // Create a 320x50 banner.
        bannerView = new BannerView(adUnitId, AdSize.Banner, bannerPos);
        // Called when an ad request has successfully loaded.
        this.bannerView.OnAdLoaded += this.HandleOnBannerLoaded;
        // Called when an ad request failed to load.
        this.bannerView.OnAdFailedToLoad += this.HandleOnBannerFailedToLoad;

        // Create an ad request.
        AdRequest request = new AdRequest.Builder().AddTestDevice("твой айди девайса")
                                                   .Build();
        // Load the banner with the request.
        bannerView.LoadAd(request);
    }
    private void RequestInterstitial()
    {
        string adUnitId = "YOUR_INTERSTITIAL_AD_UNIT_ID";

        // Initialize an InterstitialAd.
        this.interstitial = new InterstitialAd(adUnitId);

        // Called when an ad request has successfully loaded.
        this.interstitial.OnAdLoaded += this.HandleInterstitialLoaded;
        // Called when an ad request failed to load.
        this.interstitial.OnAdFailedToLoad += this.HandleInterstitialFailedToLoad;

        // Needed so that a closed ad gets replaced; see HandleInterstitialClosed.
        this.interstitial.OnAdClosed += this.HandleInterstitialClosed;


        // Create an ad request.
        AdRequest request = new AdRequest.Builder().AddTestDevice("твой айди девайса")
                                                   .Build();
        // Load the interstitial with the request.
        this.interstitial.LoadAd(request);
    }
    private void RequestRewardBasedVideo()
    {
        string adUnitId = "YOUR_REWARDED_AD_UNIT_ID";
        // RewardBasedVideoAd.Instance is one object shared through the SDK, so each run of this
        // method adds another OnAdRewarded handler to it; OnDestroy removes it.
        this.rewardBasedVideo = RewardBasedVideoAd.Instance;

       
        // Create an empty ad request.
        AdRequest request = new AdRequest.Builder().Build();
        // Load the rewarded video ad with the request.
        this.rewardBasedVideo.LoadAd(request, adUnitId);

        rewardBasedVideo.OnAdRewarded += RewardBasedVideo_OnAdRewarded;
      
    }

    /// <summary>
    /// Logs the reward and raises onRewardGetted, whose listeners grant the coins.
    /// </summary>
    private void RewardBasedVideo_OnAdRewarded(object sender, Reward e)
    {
        // debugText is optional; the log line below is written either way.
        if(debugText!=null)
        debugText.text = "Reward getted from sender: " + sender + " with reward "+e.Amount +" of type "+e.Type;
        UnityEngine.Debug.Log("Reward getted from sender: " + sender + " with reward " + e.Amount + " of type " + e.Type);
        if (onRewardGetted != null)
            onRewardGetted();
    }

    void OnDestroy()
    {
        RewardBasedVideoAd.Instance.OnAdRewarded -= RewardBasedVideo_OnAdRewarded;
    }

    #region Banner callback handlers

    public void HandleOnBannerLoaded(object sender, System.EventArgs args)
    {
        print("Banner request has successfully loaded");
    }

    public void HandleOnBannerFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        print("Banner Failed to load: " + args.Message);
    }
    #endregion

    #region Interstitial callback handlers

    public void HandleInterstitialLoaded(object sender, System.EventArgs args)
    {
        print("Interstitial is loaded successfully");
    }

    public void HandleInterstitialFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        print("Interstitial Failed to load: " + args.Message);
    }



    /// <summary>
    /// An interstitial is shown once, so the closed one is destroyed and a new one is requested.
    /// RequestInterstitial attaches the handlers to the new object.
    /// </summary>
    public void HandleInterstitialClosed(object sender, System.EventArgs args)
    {
        print("Interstitial is closed. It will be destroyed right now");
        interstitial.Destroy();
        RequestInterstitial();
    }
    #endregion
}
