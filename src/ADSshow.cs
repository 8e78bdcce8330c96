/*
 * Unless ads are removed, hides the banner after 0.1 seconds and, half the time, shows the
 * interstitial after one second.
 */
using UnityEngine;
using System.Collections;
using com.microeyes.admob;

public class ADSshow : MonoBehaviour 
{
    private int roll;
	void Start () 
    {
        if (PlayerPrefs.GetInt("RemoveADS") == 0)
        {
            // Range(0, 100) gives 0 to 99, so roll >= 50 holds for exactly half the values.
            roll = Random.Range(0, 100);
            if(roll>=50)
            {
                StartCoroutine(Show());
            }
            StartCoroutine(ShowBanner());
        }
    }
    IEnumerator Show()
    {
        yield return new WaitForSeconds(1.0F);
        var interAd = AdmobManager.Get<InterstitialAd>("Interstitial_1");
        interAd.Show();
    }
    IEnumerator ShowBanner()
    {
        yield return new WaitForSeconds(0.1F);
        var testAd = AdmobManager.Get<BannerAd>("Banner_1");
        testAd.Hide();
    }
}
