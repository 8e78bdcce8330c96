/*
 * Tilts the object about X at 80 degrees per second, toward 15 while GM.moveUp is true and toward
 * -15 while it is false. It clamps at those limits and runs only while timeScale is 1.
 */
using UnityEngine;

public class RoteatePlainInGame : MonoBehaviour {
	public float Rotate;
	public GameMangaer GM;
	// Update is called once per frame
	void Update () {
		if(Time.timeScale == 1)
		{
			transform.eulerAngles = new Vector3(Rotate,0,0);
			// A value past the limit, such as 14.9 plus a step, is snapped back to 15 on the next
			// frame.
			if(GM.moveUp == true & Rotate < 15)
			{
				Rotate += Time.deltaTime*80;
			}
			else if(GM.moveUp == true & Rotate >= 15 )
			{
				Rotate = 15;
			}
			else if(GM.moveUp == false & Rotate > -15)
			{
				Rotate -= Time.deltaTime*80;
			}
			else if(GM.moveUp == false & Rotate <= -15)
			{
				Rotate = -15;
			}

		}
	  }
	}
