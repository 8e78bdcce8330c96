/*
 * Tracks three mission ladders for distance, coins and kills. Start reads each ladder's saved step
 * and its target. FixedUpdate copies the live totals from GM. The first time a total reaches its
 * target, it saves the next step and adds that step's reward to GM.score.
 */
using UnityEngine;

/// <summary>
/// One distance mission step: target distance and score reward.
/// </summary>
[System.Serializable]
public class Missions1 {
	
	public int Dist;
	public int RevardDist;
}

[System.Serializable]
public class Missions2 {
	
	public int Coins;
	public int RevardCoins;
}

[System.Serializable]
public class Missions3 {
	
	public int Kills;
	public int RevardKills;
}

public class MissionManager : MonoBehaviour {
	
	public Missions1[] mission1List;
	public Missions2[] mission2List;
	public Missions3[] mission3List;
	
	public float DistanceNow;
	public int CoinsNow;
	public int KillsNow;
	public GameMangaer GM;
	
	public int mis1,mis2,mis3;
	public bool mis1Compl,mis2Compl,mis3Compl;
	
	public int missoin1Data;
	public int missoin2Data;
	public int missoin3Data;


	void Start () 
	{
		missoin1Data = PlayerPrefs.GetInt("Mis1Data");
		missoin2Data = PlayerPrefs.GetInt("Mis2Data");
		missoin3Data = PlayerPrefs.GetInt("Mis3Data");
		
		// FixedUpdate keeps each saved step below its list's length, because it indexes the array
		// directly. Once the last step is reached, it is the one repeated.
		mis1 = mission1List[missoin1Data].Dist;
		mis2 = mission2List[missoin2Data].Coins;
		mis3 = mission3List[missoin3Data].Kills;
		
		
	}
	
	void FixedUpdate () 
	{
		
		DistanceNow = GM.distance;
		CoinsNow =	GM.Coins;
		KillsNow = GM.kills;
		
		
		// The Compl flag limits each mission to one reward per run. The advanced step takes effect
		// only on the next Start.
		if(DistanceNow >= mis1 && !mis1Compl){
			// Example: step 0 with Dist 500 and reward 100. Once distance reaches 500, Mis1Data
			// becomes 1 and score gains 100.
			PlayerPrefs.SetInt("Mis1Data",Mathf.Min(missoin1Data +1, mission1List.Length -1));
			Debug.Log("Mission1Complite"+PlayerPrefs.GetInt("Mis1Data"));
			GM.score = GM.score + mission1List[missoin1Data].RevardDist;
			mis1Compl = true;
		}
		if(CoinsNow >= mis2 && !mis2Compl){
			PlayerPrefs.SetInt("Mis2Data",Mathf.Min(missoin2Data +1, mission2List.Length -1));
			Debug.Log("Mission2Complite"+PlayerPrefs.GetInt("Mis2Data"));
			GM.score = GM.score + mission2List[missoin2Data].RevardCoins;
			mis2Compl = true;
		}
		if(KillsNow >= mis3 && !mis3Compl){
			PlayerPrefs.SetInt("Mis3Data",Mathf.Min(missoin3Data +1, mission3List.Length -1));
			Debug.Log("Mission3Complite"+PlayerPrefs.GetInt("Mis3Data"));
			GM.score = GM.score + mission3List[missoin3Data].RevardKills;
			mis3Compl = true;
		}
		
	}
	
}
