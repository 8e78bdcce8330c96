/*
 * Sets a meteor's health and coin drop from the current level. Mega blasts and shields reduce that
 * health. Once it reaches zero, the meteor drops the matching coin prefab, spawns a pooled
 * particle and destroys the Meteor object.
 */
using UnityEngine;

public class Meteorit : MonoBehaviour {

	public GameObject KillScore;
	public GameObject[] Coin;
	public GameObject Meteor;
	public string MeteorParticle;
	public float Lives = 10f;
	public bool SpawnCoin;
	public int CoinValue;
	private int MegaBlastPower;
	public GameMangaer GM;
	private int level;
	
	// Use this for initialization
	void Start () 
	{
		// Requires an object named _Scripts carrying the GameMangaer.
		GM = GameObject.Find("_Scripts").GetComponent<GameMangaer>();
		level = GM.CurrentLevel;
		
		MegaBlastPower = PlayerPrefs.GetInt("MegaBombPower");
		if(MegaBlastPower == 0){MegaBlastPower = 10;}
		
		KillScore = GameObject.Find("_Scripts").gameObject;
		
		// Example: level 50 falls in the 41 to 80 tier, giving 3 health and coin prefab index 2.
		// Levels of 0 or below use the first tier.
		if(level <= 10){Lives = 0.5f;CoinValue = 1;}
		if(level >10 && level <=40){Lives = 1.5f;CoinValue = 2;}
		if(level >40 && level <=80){Lives = 3;CoinValue = 3;}
		if(level >80 && level <=120){Lives = 6;CoinValue = 4;}
		if(level >120 && level <=180){Lives = 9;CoinValue = 5;}
		if(level >180){Lives = 15;CoinValue = 5;}
		
		
	}
	
	// Update is called once per frame
	void Update () 
	{
	
		if(Time.timeScale > 0.9f){
			// Checked each frame, but destruction waits while the time scale is 0.9 or lower.
			if(Lives <= 0)
			{
				if(SpawnCoin){
					// CoinValue n picks Coin[n-1], so levels above 120 need five entries in Coin.
					if(CoinValue == 1){
						Instantiate(Coin[0],transform.position,Quaternion.identity);
					}else if(CoinValue == 2){
						Instantiate(Coin[1],transform.position,Quaternion.identity);
					}else if(CoinValue == 3){
						Instantiate(Coin[2],transform.position,Quaternion.identity);
					}else if(CoinValue == 4){
						Instantiate(Coin[3],transform.position,Quaternion.identity);
					}else if(CoinValue == 5){
						Instantiate(Coin[4],transform.position,Quaternion.identity);
					}
				}
				SmartPool.Spawn(MeteorParticle).transform.position = transform.position;
				Destroy(Meteor);
			}
		}
		
	}
	
		void OnTriggerEnter(Collider other){
			if(other.CompareTag("MegaBlast")){
			// Each MegaBlast contact subtracts the saved bomb power, 10 when unset. Example: 15
			// health takes two blasts.
			Lives = Lives - MegaBlastPower;
			}
			if(other.CompareTag("Shield")){
			// A shield contact destroys the meteor on the next running frame.
			Lives = 0;
			}
	}
	
}
