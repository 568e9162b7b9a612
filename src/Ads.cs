using UnityEngine;
using UnityEngine.Advertisements;

public class Ads : MonoBehaviour {
	public string appId = "YOUR_GAME_ID";
 
	public void Start () {
		Advertisement.Initialize (appId);
		ShowAd ();
 
	}
 
	public void ShowAd() {
		// When no ad is ready, this tries again a second later.
		if (Advertisement.IsReady()) {
			Advertisement.Show();
		} else {
			Invoke("ShowAd", 1);
		}
	}
}
