/*
 * Gives the rigidbody a constant forward velocity once, at start.
 */
using UnityEngine;

public class Done_Mover : MonoBehaviour
{

	public float speed;

	void Start ()
	{
        rigidbody.velocity = transform.forward * speed;
	}

}
