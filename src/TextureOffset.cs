/*
 * Scrolls the main texture diagonally by an offset taken from Time.time; at scrollSpeed 0.5, after
 * 4 seconds the offset is (2, -2).
 */
using UnityEngine;

public class TextureOffset : MonoBehaviour {

	public float scrollSpeed = 0.5F;


	void Update () 
	{
		if(Time.timeScale==1)
		{

			float offset = Time.time * scrollSpeed;
			renderer.material.SetTextureOffset ("_MainTex", new Vector2(offset,-offset));

		}
	}
}
