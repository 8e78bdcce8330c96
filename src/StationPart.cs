/*
 * When this part's Lives reach 0, tells the Station to drop its shield and disables its own
 * collider.
 */
using UnityEngine;

public class StationPart : MonoBehaviour {

	public Station St;

	public float Lives;


	void Start () 
	{

	}


	void Update () 
	{
		if(Lives<=0)
		{
			
			St.StationShield=true;
			
			collider.enabled=false;
		}
	}




}
