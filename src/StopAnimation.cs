/*
 * Freezes every legacy animation state whenever timeScale is not 1, and restores normal speed when
 * it is exactly 1.
 */
using UnityEngine;

public class StopAnimation : MonoBehaviour {



	void Update () 
	{
		if(Time.timeScale!=1)
		{
			foreach(AnimationState anim in animation)
			{
				anim.speed=0;
			}
		}

		else if(Time.timeScale==1)
		{
			foreach(AnimationState anim in animation)
			{
				anim.speed=1;
			}

		}
	}
}
