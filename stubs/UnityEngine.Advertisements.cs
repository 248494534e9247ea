// Stand-in for Unity Ads (UnityEngine.Advertisements), which cannot be had here: no video plays,
// and the viewer's result is Finished unless a test has set another one.
namespace UnityEngine.Advertisements
{
    public enum ShowResult
    {
        Skipped,
        Finished
    }

    public class ShowOptions
    {
        public System.Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        /// <summary>Set by Initialize; a test may clear it.</summary>
        public static bool isInitialized;
        /// <summary>What the viewer does with the next video; a test may set it.</summary>
        public static ShowResult viewerResult = ShowResult.Finished;

        public static void Initialize(string gameId, bool testMode)
        {
            isInitialized = true;
            Debug.Log("Unity Ads initialized with game id " + gameId + ", test mode " + testMode);
        }

        public static bool IsReady()
        {
            return isInitialized;
        }

        public static bool IsReady(string placementId)
        {
            return isInitialized;
        }

        public static void Show(ShowOptions options)
        {
            Show("video", options);
        }

        public static void Show(string placementId, ShowOptions options)
        {
            Debug.Log("Unity Ads " + placementId + " shown: " + viewerResult);
            options.resultCallback(viewerResult);
        }
    }
}
