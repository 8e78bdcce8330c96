/*
 * Flies along its right axis at speed while tumbling. On touching ground it spawns a MegaBlast and
 * destroys itself.
 */
using UnityEngine;

public class MegaBomb : MonoBehaviour {

	public float speed;
	public GameObject MegaBlast;
	
	void Start () {
	 	rigidbody.velocity = transform.right*speed;
	}
	
	void Update () {
		transform.Rotate(5,0,-2);
	 }
	
	void OnTriggerEnter(Collider other){
		if(other.CompareTag("Ground")){
			Instantiate(MegaBlast,transform.position,Quaternion.identity);
			Destroy(gameObject);
			
		}
	}
}
