/*
 * Loops the background leftward, wrapping every tile length, and holds it still while
 * GM.StopEngine is set.
 */
using UnityEngine;

public class Done_BGScroller : MonoBehaviour
{
	public float scrollSpeed;
	public float tileSizeZ;
	public float time;
	public GameMangaer GM;

	public Vector3 startPosition;

	void Start ()
	{
		startPosition = transform.position;
	}

	void Update ()
	{
		if (!GM.StopEngine)
        {
            time = time + Time.deltaTime;
            // With speed 2, tile 10 and time 6, the offset 12 wraps to 2 units.
            float newPosition = Mathf.Repeat(time * scrollSpeed, tileSizeZ);
            transform.position = startPosition + Vector3.left * newPosition;
		}
	}
}
