/*
 * Plays the boss entry animation, keeps the shield up for five seconds, then sets CanFight. When
 * BossParts reaches 1, the main part's collider turns on. At 0 the boss advances and saves the
 * level, sets the next boss 300 to 700 units ahead, ends the boss fight, starts NextStage and
 * destroys itself.
 */
using UnityEngine;
using System.Collections;

public class boss1 : MonoBehaviour {

	public int BossParts;
	public GameObject MainPart;
	public GameObject SpawnEnemys;
	public GameObject GM;
	public bool CanFight;
	public GameObject Shield;


	void Start () 
	{
		CanFight=false;
		GetComponent<Animator>().Play("BoosEnter");
		// Both fields point at the same "_Scripts" object.
		SpawnEnemys = GameObject.Find("_Scripts").gameObject;
		GM = GameObject.Find("_Scripts").gameObject;
		// The main part cannot be hit until BossParts falls to 1.
		MainPart.collider.enabled=false;

		StartCoroutine(StartFight());
	}
	IEnumerator StartFight()
	{
		yield return new WaitForSeconds(5);

		Shield.SetActive(false);
		CanFight=true;

	}


	void Update () 
	{
		if(BossParts==1)
		{
			MainPart.collider.enabled=true;
		}

		else if(BossParts==0)
		{

			GM.GetComponent<GameMangaer>().CurrentLevel++;
			
			PlayerPrefs.SetInt("CurrentLevel",GM.GetComponent<GameMangaer>().CurrentLevel);
			
			GM.GetComponent<GameMangaer>().DistanceToBoss = Random.Range(GM.GetComponent<GameMangaer>().distance+300f,GM.GetComponent<GameMangaer>().distance+700f);
			
			GM.GetComponent<GameMangaer>().BossFight = false;
			
			GM.GetComponent<GameMangaer>().StartCoroutine(GM.GetComponent<GameMangaer>().NextStage());
			
			Destroy(gameObject);
		}

	}
}
