/*
 * Pauses the engine particles when the game is slowed and GM.StopEngine is set, and plays them
 * again at full speed once the flag clears. Any other mix of conditions leaves them as they are.
 */
using UnityEngine;

public class StopEngine : MonoBehaviour {

	public GameMangaer GM;

	void Start () 
	{
		GM = GameObject.Find("_Scripts").GetComponent<GameMangaer>();
	}


	void FixedUpdate () 
	{
		if(Time.timeScale<0.9f && GM.StopEngine)
		{
			particleSystem.Pause();
		}
		else if(Time.timeScale==1 && !GM.StopEngine)
		{
			particleSystem.Play();
		}
	}


}
