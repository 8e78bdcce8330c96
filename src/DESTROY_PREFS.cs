/*
 * Deletes every saved PlayerPrefs key as soon as the object starts.
 */
using UnityEngine;

public class DESTROY_PREFS : MonoBehaviour
{
	void Start ()
	{
		PlayerPrefs.DeleteAll();
	}
}
