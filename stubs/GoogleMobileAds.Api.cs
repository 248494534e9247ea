// Stand-in for Google Mobile Ads (GoogleMobileAds.Api), which cannot be had here: there is no
// network, so an ad loads at once, and the viewer closes an interstitial as soon as it shows and
// watches a rewarded video to the end unless a test has set otherwise.
using System;

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        public class Builder
        {
            public Builder AddTestDevice(string deviceId)
            {
                return this;
            }

            public AdRequest Build()
            {
                return new AdRequest();
            }
        }
    }

    public class AdSize
    {
        public static readonly AdSize Banner = new AdSize();
    }

    public enum AdPosition
    {
        Top,
        Bottom
    }

    public class AdFailedToLoadEventArgs : EventArgs
    {
        public string Message;
    }

    public class Reward : EventArgs
    {
        public string Type;
        public double Amount;
    }

    /// <summary>What the ad kinds share: loading by ad unit, and the log of what the device shows.</summary>
    public class Ad
    {
        protected string adUnitId;
        protected bool loaded;

        public event EventHandler<EventArgs> OnAdLoaded;
#pragma warning disable 67 // no load fails here
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
#pragma warning restore 67

        protected void Load()
        {
            loaded = true;
            UnityEngine.Debug.Log(GetType().Name + " " + adUnitId + " loaded");
            if (OnAdLoaded != null)
                OnAdLoaded(this, EventArgs.Empty);
        }

        public bool IsLoaded()
        {
            return loaded;
        }
    }

    public class BannerView : Ad
    {
        AdPosition position;

        public BannerView(string adUnitId, AdSize adSize, AdPosition position)
        {
            this.adUnitId = adUnitId;
            this.position = position;
        }

        public void LoadAd(AdRequest request)
        {
            UnityEngine.Debug.Log("Banner at " + position);
            Load();
        }
    }

    public class InterstitialAd : Ad
    {
        public event EventHandler<EventArgs> OnAdClosed;

        public InterstitialAd(string adUnitId)
        {
            this.adUnitId = adUnitId;
        }

        public void LoadAd(AdRequest request)
        {
            Load();
        }

        public void Show()
        {
            UnityEngine.Debug.Log("Interstitial " + adUnitId + " shown and closed");
            if (OnAdClosed != null)
                OnAdClosed(this, EventArgs.Empty);
        }

        public void Destroy()
        {
            loaded = false;
            UnityEngine.Debug.Log("Interstitial " + adUnitId + " destroyed");
        }
    }

    public class RewardBasedVideoAd : Ad
    {
        public static readonly RewardBasedVideoAd Instance = new RewardBasedVideoAd();

        public event EventHandler<Reward> OnAdRewarded;
        /// <summary>Whether the viewer watches the next video to the end; a test may clear it.</summary>
        public bool viewerWatches = true;

        public void LoadAd(AdRequest request, string adUnitId)
        {
            this.adUnitId = adUnitId;
            Load();
        }

        public void Show()
        {
            UnityEngine.Debug.Log("Rewarded video " + adUnitId + " shown");
            if (viewerWatches && OnAdRewarded != null)
                OnAdRewarded(this, new Reward { Type = "coins", Amount = 500 });
        }
    }
}
