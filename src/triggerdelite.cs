using UnityEngine;

public class triggerdelite : MonoBehaviour {


	void Start () 
	{
	
	}


	void Update () 
	{
	
	}

	/// <summary>
	/// Destroys this object on contact with any trigger, whatever its tag.
	/// </summary>
	void OnTriggerEnter(Collider other)
	{
		Destroy(gameObject);

	}



}
