/*
 * Returns the object to SmartPool after TimeToDestroy seconds. It then resets the countdown, so a
 * reused instance waits the full time again.
 */
using UnityEngine;

public class DestryObj : MonoBehaviour 
{
	private float Timer;
	public float TimeToDestroy;
	
	void Start ()
	{
		Timer = TimeToDestroy;
	}
	
	void Update () 
	{
		if (Timer > 0)
		{
			Timer -= Time.deltaTime;
		}
		
		else if (Timer <= 0)
		{
			 SmartPool.Despawn(gameObject);
			 Timer = TimeToDestroy;
		}
	}
}
