/*
 * Sets the object to a small random tilt of 0 to 2 degrees on each axis. It picks a new tilt every
 * TimeAnim seconds, so the angle jumps rather than blending.
 */
using UnityEngine;

public class RotateCamera : MonoBehaviour {
	float RrX;
	float RrY;
	float RrZ;
	public float speed;
	float timer;
	public float TimeAnim;

	void Start () {
		RrX = Random.Range(0f,2f);
		RrY = Random.Range(0f,2f);
		RrZ = Random.Range(0f,2f);
	}
	
	void Update () {
		transform.eulerAngles = new Vector3(RrX,RrY,RrZ);
		timer +=Time.deltaTime;
		if(timer >= TimeAnim)
		{
			RrX = Random.Range(0f,2f);
			RrY = Random.Range(0f,2f);
			RrZ = Random.Range(0f,2f);
			// Resetting to 0 rather than subtracting TimeAnim drops any time past the limit.
			timer = 0;
		}
	}
}
