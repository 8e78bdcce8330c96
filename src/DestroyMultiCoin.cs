/*
 * Moves the object along -transform.right through its Rigidbody and destroys it at a KilingBox.
 */
using UnityEngine;

public class DestroyMultiCoin : MonoBehaviour
{
	public float speed;
	private bool moving;
	
	void Start () 
	{
		moving = true;
		GetComponent<Rigidbody>().velocity = transform.right * -speed;
	}
	
	void Update()
	{
		// The velocity is zeroed once under timeScale 0.9, and MoveAgain restores it only at
		// exactly 1.
		if (Time.timeScale<0.9f && moving)
		{
			GetComponent<Rigidbody>().velocity = transform.right * 0;
			moving = false;
		}
		if (Time.timeScale == 1f)
		{
			MoveAgain();
		}
	}
	
	private void MoveAgain()
	{
		if (!moving)
		{
			GetComponent<Rigidbody>().velocity = transform.right * -speed;
			moving = true;
		}
	}
	
	void OnTriggerEnter (Collider other)
	{
		if (other.CompareTag("KilingBox"))
		{
			Destroy(gameObject);
		}
	}
}
