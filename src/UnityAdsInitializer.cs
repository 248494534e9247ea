using UnityEngine;
using UnityEngine.Advertisements;

public class UnityAdsInitializer : MonoBehaviour {

    /// <summary>
    /// Serialized so that the game ids and test mode can be set in the inspector for each build.
    /// </summary>
    [SerializeField]
    bool testMode = false;
    [SerializeField]
    string androidGameId = "YOUR_ANDROID_GAME_ID";
    [SerializeField]
    string iosGameId = "YOUR_IOS_GAME_ID";

	// Use this for initialization
	void Start () {
#if UNITY_IOS
        Advertisement.Initialize(iosGameId, testMode);
#else
        Advertisement.Initialize(androidGameId, testMode);
#endif
    }
}
