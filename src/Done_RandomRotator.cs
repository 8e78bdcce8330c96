/*
 * Starts the rigidbody spinning on a random axis at up to tumble.
 */
using UnityEngine;

public class Done_RandomRotator : MonoBehaviour
{
	public float tumble;

	void Start ()
	{
        rigidbody.angularVelocity = Random.insideUnitSphere * tumble;
	}
}
