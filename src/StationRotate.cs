/*
 * Spins about z by RotateSpeed degrees each frame, not scaled by frame time, only while unpaused.
 */
using UnityEngine;

public class StationRotate : MonoBehaviour {

	public float RotateSpeed;


	void Update () 
	{
		if(Time.timeScale==1)
		{
			transform.Rotate(0,0,RotateSpeed);
		}	

	}
}
