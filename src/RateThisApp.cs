/*
 * Gives a one-time reward for opening the app's store page. A stored "Rate" flag of 1 hides the
 * button on load. Rate starts a coroutine that opens the page and hides the button, then after one
 * second sets the flag and adds 100 to "CoinsScore".
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class RateThisApp : MonoBehaviour
{
	public GameObject Button;
	int R;
	int Coins;
	void Awake ()
	{
		if(PlayerPrefs.GetInt("Rate") == 1)
		{
			Button.SetActive(false);
		}

	}

	void FixedUpdate ()
	{

	}

	void Update ()
	{
		
	}

	IEnumerator RateThis()
	{
		Application.OpenURL ("https://play.google.com/store/apps/details?id=comSyviRa.SpaceSliders");
		Button.SetActive (false);
		yield return new WaitForSeconds (1f);
		PlayerPrefs.SetInt ("Rate", 1);
		Coins = PlayerPrefs.GetInt ("CoinsScore");
		Coins += 100;
		PlayerPrefs.SetInt ("CoinsScore", Coins);
		PlayerPrefs.Save ();
	}

	public void Rate ()
	{
		// Only an unset or 0 flag starts the reward, so once the coroutine stores 1, later calls
		// do nothing.
		if(PlayerPrefs.GetInt("Rate") == 0)
		{
			StartCoroutine (RateThis ());
		}
	}

}
