/*
 * Spins the object RotateSpeed degrees about z per frame, only while timeScale is 1.
 */
using UnityEngine;

public class BulletRotate : MonoBehaviour
{
	public float RotateSpeed;
	
	void Start () 
	{
	
	}
	
	void Update () 
	{
		if (Time.timeScale == 1f)
		{
			transform.Rotate (0f, 0f, RotateSpeed);
		}
	}
}
