using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// Shows Unity Ads videos once Unity Ads is ready. onVideoShow fires when the video was watched
/// to the end, onVideoSkiped when it was skipped.
/// </summary>
public class UnityAdsScript : MonoBehaviour {

    public event EmptyHandler onVideoShow;
    public event EmptyHandler onVideoSkiped;

    public void ShowAd()
    {
        if (Advertisement.IsReady())
            Advertisement.Show(new ShowOptions { resultCallback = HandleShowResult });
    }

    public void ShowRewardedAd()
    {
        if (Advertisement.IsReady("rewardedVideo"))
            Advertisement.Show("rewardedVideo", new ShowOptions { resultCallback = HandleShowResult });
    }

    private void HandleShowResult(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                if (onVideoShow != null)
                    onVideoShow();
                break;
            case ShowResult.Skipped:
                if (onVideoSkiped != null)
                    onVideoSkiped();
                break;
        }
    }
}
