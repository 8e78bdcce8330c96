/*
 * When ads are not removed, creates, loads and shows a smart banner at the top centre, then
 * creates and loads an interstitial. They are registered as Banner_1 and Interstitial_1, the names
 * the other ad scripts fetch them by.
 */
using UnityEngine;
using  com.microeyes.admob;
public class ADS : MonoBehaviour {
	
	void Start () {
        // GetInt returns 0 for a missing key, so ads run by default.
        if (PlayerPrefs.GetInt("RemoveADS") == 0)
        {
            var bannerAd = AdmobManager.Prepare<BannerAd>("Banner_1");
            bannerAd.BannerType = EBannerAdType.Smart;
            bannerAd.Orientation = EOrientation.Portrait;
            bannerAd.AnimInType = EAnimationInType.MoveInBottom;
            bannerAd.AnimOutType = EAnimationOutType.None;

            bannerAd.SetPosition(EPosition.HCenter, EPosition.Top);
            bannerAd.Create();
            AdmobManager.Load("Banner_1");
            AdmobManager.ShowBanner("Banner_1");



            var interAd = AdmobManager.Prepare<InterstitialAd>("Interstitial_1");
            interAd.AdUnitId = "YOUR_ADMOB_INTERSTITIAL_AD_UNIT_ID";
            interAd.Create();
            interAd.Load();
        }
	}
}
