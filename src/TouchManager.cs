/*
 * Sets GameM.moveUp while a press that began on GameCol is held, using a main-camera ray of up to
 * 100 units. Releasing the press anywhere clears it.
 */
using UnityEngine;


public class TouchManager : MonoBehaviour 
{
	public GameMangaer GameM;
	public GameObject GameCol;

	void Start () 
	{

	}


	void Update () 
	{


		if(Input.GetMouseButtonDown(0))
		{
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit;
			if(Physics.Raycast(ray, out hit,100))
			{
				if(hit.collider.gameObject == GameCol)
				{
					GameM.moveUp=true;
				}
			}
		}
		
		if(Input.GetMouseButtonUp(0))
		{
			GameM.moveUp=false;
		}


	}
}
