/*
 * Moves the object along its local x axis by speed every frame, whatever the time scale.
 */
using UnityEngine;

public class MegaBlast : MonoBehaviour {

	public float speed;

	void Update () 
	{
		transform.Translate(speed,0,0);
	}
}
