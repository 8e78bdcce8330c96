/*
 * Starts in-app purchases for five coin packs and two unlocks, and applies each completed purchase
 * to PlayerPrefs. Start initialises Unibiller, subscribes Comp to its completion event, and shows
 * an OK or not-OK sprite for the DoubleCoins and RemoveADS flags. The Buy methods only request a
 * purchase by product id; coins and flags change only when Comp later receives that id.
 */
using UnityEngine;

public class RealBuy : MonoBehaviour {
	int coins;
	public GameObject DoublerCoinOK;
	public GameObject RemoveADSOK;
	public Sprite OKsprite;
	public Sprite NotOKsprite;
	// Use this for initialization
	void Start ()
	{
		Unibiller.Initialise(null);
		// Comp runs for each purchase completion raised after this subscription, whichever Buy
		// method started it.
		Unibiller.onPurchaseComplete += Comp;
		// A stored value other than 0 or 1 matches neither branch and leaves the sprite as set in
		// the scene.
		if(PlayerPrefs.GetInt("DoubleCoins") == 1)
		{
			DoublerCoinOK.GetComponent<SpriteRenderer>().sprite = OKsprite;
		}
		else if(PlayerPrefs.GetInt("DoubleCoins") == 0)
		{
			DoublerCoinOK.GetComponent<SpriteRenderer>().sprite = NotOKsprite;
		}
		if(PlayerPrefs.GetInt("RemoveADS") == 1)
		{
			RemoveADSOK.GetComponent<SpriteRenderer>().sprite = OKsprite;
		}
		else if(PlayerPrefs.GetInt("RemoveADS") == 0)
		{
			RemoveADSOK.GetComponent<SpriteRenderer>().sprite = NotOKsprite;
		}
	}

	public void Buy5000 ()
	{
		Unibiller.initiatePurchase("com.syvira.5000coins", string.Empty);
	}

	public void Buy30000 ()
	{
		Unibiller.initiatePurchase("com.syvira.30000coins", string.Empty);
	}

	public void Buy120000 ()
	{
		Unibiller.initiatePurchase("com.syvira.120000coins", string.Empty);
	}


	public void Buy300000 ()
	{
		Unibiller.initiatePurchase("com.syvira.300000coins", string.Empty);
	}

	public void Buy700000 ()
	{
		Unibiller.initiatePurchase("com.syvira.700000coins", string.Empty);
	}
	
	public void DoubleCoins ()
	{
		Unibiller.initiatePurchase("com.syvira.doublecoins", string.Empty);
	}	

	public void RemoveADS ()
	{
		Unibiller.initiatePurchase("com.syvira.removeads", string.Empty);
	}

	/// <summary>
	/// Compares the completed item's Id with each product id in turn. A coin pack adds its amount
	/// to the stored total; for example, 1,000 stored plus the 5000 pack gives 6,000. An unlock
	/// sets its flag to 1 and switches its marker to the OK sprite. An id that matches none changes
	/// nothing.
	/// </summary>
	void Comp (PurchasableItem item)
	{
		Debug.Log ("Deistvie: " + item.Id);
		if(item.Id == "com.syvira.5000coins")
		{
			coins = PlayerPrefs.GetInt("CoinsScore");
			coins += 5000;
			PlayerPrefs.SetInt("CoinsScore",coins);
		}
		if(item.Id == "com.syvira.30000coins")
		{
			coins = PlayerPrefs.GetInt("CoinsScore");
			coins += 30000;
			PlayerPrefs.SetInt("CoinsScore",coins);
		}
		if(item.Id == "com.syvira.120000coins")
		{
			coins = PlayerPrefs.GetInt("CoinsScore");
			coins += 120000;
			PlayerPrefs.SetInt("CoinsScore",coins);
		}
		if(item.Id == "com.syvira.300000coins")
		{
			coins = PlayerPrefs.GetInt("CoinsScore");
			coins += 300000;
			PlayerPrefs.SetInt("CoinsScore",coins);
		}
		if(item.Id == "com.syvira.700000coins")
		{
			coins = PlayerPrefs.GetInt("CoinsScore");
			coins += 700000;
			PlayerPrefs.SetInt("CoinsScore",coins);
		}
		if(item.Id == "com.syvira.doublecoins")
		{
			PlayerPrefs.SetInt("DoubleCoins",1);
			DoublerCoinOK.GetComponent<SpriteRenderer>().sprite = OKsprite;
		}
		if(item.Id == "com.syvira.removeads")
		{
			PlayerPrefs.SetInt("RemoveADS",1);
			RemoveADSOK.GetComponent<SpriteRenderer>().sprite = OKsprite;
		}
	}
}
