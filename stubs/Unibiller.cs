/*
 * Stand-in for the Unibill billing plug-in. No store is reached: initiatePurchase prints that the
 * purchase was not paid, and nothing in the project raises onPurchaseComplete (a test may, by
 * reflection).
 */
using System;
using UnityEngine;

public class PurchasableItem
{
	public string Id;
}

public static class Unibiller
{
#pragma warning disable CS0067
	public static event Action<PurchasableItem> onPurchaseComplete;
#pragma warning restore CS0067

	public static void Initialise(object config)
	{
	}

	public static void initiatePurchase(string id, string payload)
	{
		Debug.Log("Unibiller: " + id + " not paid");
	}
}
