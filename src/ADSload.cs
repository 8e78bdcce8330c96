/*
 * Reloads the Interstitial_1 ad, which was prepared earlier, when the scene starts.
 */
using UnityEngine;
using com.microeyes.admob;
public class ADSload : MonoBehaviour {
	
	void Start () {
		var interAd = AdmobManager.Get<InterstitialAd>("Interstitial_1");
		interAd.Load();
	}
}
