/*
 * Handles the player plane's pickups, hits and death. Trigger contacts change shared GameMangaer
 * state: coins, magnet and shield timers, bomb count and lives. Update watches the lives count.
 * When it reaches zero, Update hides the plane and starts Whait. After two seconds Whait either
 * revives the plane, if GM.Continue is 1, or shows the death screen. While the shield is on, the
 * plane's own collider is swapped for the coin-taker collider.
 */
using UnityEngine;
using System.Collections;

public class ItemTaker : MonoBehaviour {

	
	public GameMangaer GM;
	public TouchManager TM;
	public GameObject CoinTakerCol, Gun1, Gun2;
	public int PlainNum, MegaCoinValue;
	public ParticleSystem Expl;
	private bool dead, Cont;
	public GameObject laserBlow;
	private bool explPl;

	
	void Start () {
		MegaCoinValue = PlayerPrefs.GetInt("MegaCoinValue");
		// A missing key reads as 0, so the value falls back to 25.
		if(MegaCoinValue == 0){MegaCoinValue = 25;}
		// Gun type 0 shows Gun1 and 1 shows Gun2. Any other saved value leaves both guns as they
		// are in the scene.
		if(PlayerPrefs.GetInt("GunType") == 0){
			Gun1.SetActive(true);
			Gun2.SetActive(false);
		}
		else if(PlayerPrefs.GetInt("GunType") == 1){
			Gun1.SetActive(false);
			Gun2.SetActive(true);
		}
	}
	
	IEnumerator Whait(){
		// dead is set before the first yield, so Update's per-frame StartCoroutine calls start
		// only one Whait per death.
		if(!dead){
			Instantiate(Expl,transform.position,Quaternion.identity);
			dead = true; }
		// After a continue, Cont lets a second death run Whait once more. Clearing it at once
		// stops Update from starting more copies.
		if(Cont){
			Instantiate(Expl,transform.position,Quaternion.identity);
			Cont = false;
		}
		yield return new WaitForSeconds(2);
		if(GM.Continue == 1){
			Cont = true;
			
			
			// The plane's own collider stays off until explPl is cleared two seconds later. Then
			// Update's shield branch restores the normal collider pair.
			CoinTakerCol.collider.enabled = true;
			PlayerPrefs.SetInt("Cont",0);
			GM.Continue = 0;
			GM.MovingObject.transform.position = new Vector3(-5,2,0);
			GM.Plain[PlainNum].SetActive(true);
			Gun1.SetActive(PlayerPrefs.GetInt("GunType") != 1);
			GM.Dead = false;
			TM.GameCol.SetActive(true);
			GM.ContinueGame();
			GM.AfterDead = true;
			yield return new WaitForSeconds(2);
			CoinTakerCol.collider.enabled = false;
			
			explPl = false;
		}else
		if(GM.Continue == 0){
			GM.DeathScreen();
		}
		
	}

	
	void Update () {
		// This branch runs every frame while lives are at or below zero, not just once.
		if(GM.PlaneLives <= 0){
			explPl = true;
			GM.Plain[PlainNum].SetActive(false);
			collider.enabled = false;
			GM.Dead = true;
			Gun1.SetActive(false);
			TM.GameCol.SetActive(false);
	
			if(!dead){
				StartCoroutine(Whait());	
			}
			if(Cont){
				StartCoroutine(Whait());	
			}
		}
		
		// With the shield on, the plane's trigger is off, so enemy contacts cost no lives while
		// pickups still reach the coin taker.
		if(GM.ShieldOn && !explPl){
			collider.enabled = false;
			CoinTakerCol.collider.enabled = true;
		}else if(!GM.ShieldOn && !explPl){
			collider.enabled = true;
			CoinTakerCol.collider.enabled = false;
		}
		
		if(explPl){
			collider.enabled = false;
		}
		
	}
	
	void OnTriggerEnter(Collider other){

		if(other.CompareTag("Coin")){
			// DoubleCoins 0 adds one coin and 1 adds two. Other values add nothing.
			if(GM.DoubleCoins == 0){
				GM.Coins ++;}else
				if(GM.DoubleCoins == 1){
					GM.Coins = GM.Coins + 2;
				}
		}
		
		if(other.CompareTag("Magnet")){	
			GM.MagnetOn = true;
			GM.mtimer = GM.mTime;
		}
		if(other.CompareTag("ShieldBonus")){
			GM.ShieldOn = true;
			GM.ShTimer = GM.ShTime;
		}
		
		if(other.CompareTag("MegaBomb") && GM.MegaBombCount < GM.MegaBombMaxCount){
			GM.MegaBombCount ++;
		}
		
		
		if(other.CompareTag("MegaCoin")){	
			GM.Coins = GM.Coins + MegaCoinValue;
		}
		
		// Each enemy, bullet or meteor contact removes exactly one life.
		if(other.CompareTag("Enemy") || other.CompareTag("EnemyBullet") || other.CompareTag("Meteor") ){	
			Instantiate(laserBlow,transform.position,Quaternion.identity);
			GM.PlaneLives --;
		}
	}
}
