/*
 * Shows only the plane model whose index is saved as PlainType and hides the rest. SetPlainInMM
 * repeats this after the choice changes.
 */
using UnityEngine;

public class PlainsInMainMenu : MonoBehaviour {

	public GameObject[] Planes;
	private int type;
	
	// Use this for initialization
	void Start () {
		
		type = PlayerPrefs.GetInt("PlainType");
		for(int p = 0; p < Planes.Length; p++)
		{
			Planes[p].SetActive(false);
			// Reactivating the chosen plane inside the loop keeps it shown after its own index is
			// hidden. The saved type must be a valid index.
			Planes[type].SetActive(true);
		}
		
	}
	
	void FixedUpdate ()
	{
	}
	
	public void SetPlainInMM(){
		
		type = PlayerPrefs.GetInt("PlainType");
		for(int p = 0; p < Planes.Length; p++)
		{
			Planes[p].SetActive(false);
			Planes[type].SetActive(true);
		}
	}
	
	
}
