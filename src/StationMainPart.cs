/*
 * Keeps the station core unhittable until the outer part's Lives reach 0, then enables its
 * colliders. When its own Lives reach 0, it marks the Station destroyed and disables them again.
 */
using UnityEngine;

public class StationMainPart : MonoBehaviour {

	public Station St;
	public StationPart SP;

	public float Lives;


	void Start () 
	{
		foreach(Collider col in GetComponents<Collider>())
		{
			col.enabled=false;
		}
	}


	void FixedUpdate () 
	{
		if(SP.Lives<=0)
		{
			foreach(Collider col in GetComponents<Collider>())
			{
				col.enabled=true;
			}
		}

		
		if(Lives<=0)
		{
			
			St.StationLive=true;

			foreach(Collider col in GetComponents<Collider>())
			{
				col.enabled=false;
			}
		}
	}




}
