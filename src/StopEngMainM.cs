/*
 * Pauses this particle system on every physics step, keeping it frozen whenever physics runs.
 */
using UnityEngine;

public class StopEngMainM : MonoBehaviour {

	void FixedUpdate () 
	{
		particleSystem.Pause();
	}
}
