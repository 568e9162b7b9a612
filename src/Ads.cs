using UnityEngine;
using UnityEngine.Advertisements;

public class Ads : MonoBehaviour {
	public string appId = "YOUR_GAME_ID";
 
	public void Start () {
		Advertisement.Initialize (appId);
		ShowAd ();
 
	}
 
	public void ShowAd() {
		// When no ad is ready, nothing is shown and nothing retries.
		if (Advertisement.IsReady()) {
			Advertisement.Show();
		}
	}
}
