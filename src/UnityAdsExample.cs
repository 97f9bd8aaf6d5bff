/*
 * Initializes Unity Ads when the scene starts, passing the Android game ID and the inspector's
 * test-mode flag.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class UnityAdsExample : MonoBehaviour {
	[SerializeField]
	bool testMode;

	[SerializeField]
	string androidGameId = "YOUR_ANDROID_GAME_ID";

	[SerializeField]
	string iosGameId =  "YOUR_IOS_GAME_ID";

	void Start () {
		string _gameId = androidGameId;
		// Initialize runs only on supported platforms and is skipped if Ads is already
		// initialized.
		if (Advertisement.isSupported && !Advertisement.isInitialized) {
			Advertisement.Initialize (_gameId, testMode);
		}
	}
}
