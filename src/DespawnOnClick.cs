/*
 * Returns this object to SmartPool when it is clicked or tapped over its collider, instead of
 * destroying it.
 */
using UnityEngine;

public class DespawnOnClick : MonoBehaviour {



	void Start () 
	{
	




	}


	void Update () 
	{
	
	}

	void OnMouseDown()
	{
		SmartPool.Despawn(gameObject);
	}
}
