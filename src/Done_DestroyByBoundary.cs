/*
 * Destroys the object of any collider that leaves this trigger volume.
 */
using UnityEngine;

public class Done_DestroyByBoundary : MonoBehaviour
{
	
	void OnTriggerExit (Collider other) 
	{
		Destroy(other.gameObject);
	}
}
