/*
 * Tilts the object about X at speed degrees per second. It moves toward RotateU while ME.up is
 * false and toward RotateD while it is true, clamping at each limit, and only while timeScale is
 * 1.
 */
using UnityEngine;

public class RotateEnemy : MonoBehaviour {
	public MoveEnemy ME;
	public float RotateU;
	public float RotateD;
	public float Rr;
	public float speed;


	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(Time.timeScale == 1)
		{
		// The angle is applied before this frame's change, so each step shows one frame later.
		transform.eulerAngles = new Vector3(Rr,0,0);
		if(Rr < RotateU && ME.up == false)
		{
			Rr += Time.deltaTime*speed;
		}
			else if(Rr >= RotateU)
		{
			Rr = RotateU;
		}
		if(Rr > RotateD && ME.up == true)
		{
			Rr -= Time.deltaTime*speed;
		}
		else if(Rr <= RotateD)
		{
			Rr = RotateD;
		}
	  }
	}
}
