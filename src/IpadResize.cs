/*
 * On start, when width divided by height lies strictly between 1.32 and 1.43 (1024 by 768 gives
 * 1.333), the assigned cameras get a smaller view.
 */
using UnityEngine;

public class IpadResize : MonoBehaviour {

	public Camera[] Orth; 
	public Camera[] Persp;
	public float size, W, H;
	
	void Start () {
		W = Screen.width;
		H = Screen.height;
		size = W / H;
		
		if(size < 1.43f && size > 1.32f){
			Orth[0].orthographicSize = 6;
			Orth[1].orthographicSize = 6;
			Persp[0].fieldOfView = 35;
			if(Persp[1] != null){Persp[1].fieldOfView = 35;}	
		}
	}
}
