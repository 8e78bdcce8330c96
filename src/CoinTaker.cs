/*
 * Applies pickups to the shared GameMangaer by tag. A coin adds 1, or 2 when DoubleCoins is 1. A
 * magnet or shield turns on and resets its timer. A mega bomb adds one up to the maximum. A mega
 * coin adds its stored value.
 */
using UnityEngine;

public class CoinTaker : MonoBehaviour 
{
	public GameMangaer GM;
	
	public int MegaCoinValue;
	
	void Start () 
	{
		MegaCoinValue = PlayerPrefs.GetInt("MegaCoinValue");
	}

	void OnTriggerEnter(Collider other)
	{
		if (other.CompareTag("Coin"))
		{
			if (GM.DoubleCoins == 0)
			{
				GM.Coins += 1;
			}
			
			else if (GM.DoubleCoins == 1)
			{
				GM.Coins += 2;
			}
		}
		
		if (other.CompareTag("Magnet"))
		{
			GM.MagnetOn = true;
			GM.mtimer = GM.mTime;
		}
		
		if (other.CompareTag("ShieldBonus"))
		{
			GM.ShieldOn = true;
			GM.ShTimer = GM.ShTime;
		}
		
		if (other.CompareTag("MegaBomb"))
		{
			if (GM.MegaBombCount < GM.MegaBombMaxCount)
			{
				GM.MegaBombCount += 1;
			}
		}
		
		if (other.CompareTag("MegaCoin"))
		{
			GM.Coins += MegaCoinValue;
		}
	}
}
