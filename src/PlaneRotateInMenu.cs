/*
 * Spins the object about y each frame. With CoinSpin set, it spins only while the time scale
 * exceeds 0.8.
 */
using UnityEngine;

public class PlaneRotateInMenu : MonoBehaviour {

	public float RotateSpeed;
	public bool CoinSpin;
	
	void Update () 
	{
		if(!CoinSpin)
		{
			transform.Rotate(0,RotateSpeed,0);
		}else if(CoinSpin & Time.timeScale > 0.8f)
		{
			transform.Rotate(0,RotateSpeed,0);
		}
	}
	
	public void ResetTransform()
	{
		transform.eulerAngles = new Vector3(0,-45,0);
	}
}
