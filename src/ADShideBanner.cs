/*
 * Shows the Banner_1 banner, which was prepared earlier, when the scene starts.
 */
using UnityEngine;
using  com.microeyes.admob;
public class ADShideBanner : MonoBehaviour {
	
	void Start () {
	var testAd = AdmobManager.Get<BannerAd>("Banner_1");
		testAd.Show();
	}
	void Update () {
	}
}
