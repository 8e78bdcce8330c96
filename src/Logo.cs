/*
 * Hides the loading indicator, waits six seconds, shows it for half a second, then loads scene
 * index 1.
 */
using UnityEngine;
using System.Collections;

public class Logo : MonoBehaviour {

	public GameObject Loading;
	// Use this for initialization
	void Start () 
	{
		Loading.SetActive(false);
		StartCoroutine(LogoAnim());
	}
	
    IEnumerator LogoAnim()
    {
        yield return new WaitForSeconds(6);
		Loading.SetActive(true);
		yield return new WaitForSeconds(0.5f);
		Application.LoadLevel(1);
    }
}
