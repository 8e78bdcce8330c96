/*
 * Counts timer down while timeScale is 1. Once it reaches zero, it calls Play on AnimationName
 * every unpaused frame from then on.
 */
using UnityEngine;

public class EnemyAnimationTimer : MonoBehaviour 
{
	public GameObject Target;
	public float timer;
	public string AnimationName;
	
	void Start () 
	{
		
	}
	
	void Update () 
	{
		if (Time.timeScale == 1f)
		{
			timer -= Time.deltaTime;
			
			if (timer <= 0)
			{
				Target.GetComponent<Animation>().Play (AnimationName);
			}
		}
	}
}
