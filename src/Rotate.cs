/*
 * Spins the object by RotateSpeed degrees per frame about each axis whose flag is set. It does
 * this only while timeScale is exactly 1.
 */
using UnityEngine;

public class Rotate : MonoBehaviour {

	public float RotateSpeed;
	public bool x;
	public bool y;
	public bool z;
	// Update is called once per frame
	void Update () {
		if(Time.timeScale == 1)
		{
			if(x)
			{
			    transform.Rotate(RotateSpeed,0,0);
			}
			if(y)
			{
			    transform.Rotate(0,RotateSpeed,0);
			}
			if(z)
			{
			    transform.Rotate(0,0,RotateSpeed);
			}
		}
	}
}
