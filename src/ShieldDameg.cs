/*
 * Each trigger contact with an Enemy, EnemyBullet or Meteor tag takes 2 seconds off GM.ShTimer.
 */
using UnityEngine;

public class ShieldDameg : MonoBehaviour {
	public GameMangaer GM;

	void OnTriggerEnter (Collider other) {
		
		if (other. CompareTag ("Enemy") || other. CompareTag ("EnemyBullet") || other. CompareTag ("Meteor"))
		{
			GM.ShTimer -=2.0f;
		}
	}
}
