/*
 * Passes hits on to a BossPart: a player bullet costs one life and a mega blast costs twenty.
 */
using UnityEngine;

public class PosPartCol : MonoBehaviour {
	
	public BossPart Bp;
	
	void OnTriggerEnter(Collider other){
		
		if(other.CompareTag("PlayerBullet")){	
			Bp.Live --;
		}
		if(other.CompareTag("MegaBlast")){
			Bp.Live = Bp.Live - 20;
		}
	}
}
