/*
 * While set is true, writes Level to the "CurrentLevel" key on every physics step.
 */
using UnityEngine;

public class SetLevel : MonoBehaviour {
	public int Level;
	public bool set;
	void Start ()
	{

	}

	void FixedUpdate ()
	{
		if(set)
		{
			PlayerPrefs.SetInt("CurrentLevel",Level);
		}
	}
}
