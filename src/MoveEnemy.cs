/*
 * Moves an enemy vertically once Delay seconds of normal-speed play have passed, and turns its
 * RotateEnemy on at that moment. UpAndDown bobs between bounds, while DownOnly and UpOnly drift
 * steadily.
 */
using UnityEngine;

public class MoveEnemy : MonoBehaviour {

	public RotateEnemy RE;
	
	public float posU;
	public float posD;
	public float n;
	public bool up;
	public bool Boss;
	
	public float Delay;
	private float d;
		
	public float speed;
	
	public bool UpAndDown,DownOnly,UpOnly;

	
	void Start () {
		RE.enabled = false;
		// Boss enemies keep the bounds set in the inspector.
		if(!Boss){
			posU = transform.position.y+1;
			posD = transform.position.y-1;
			
		
		}
	}
	
	// Update is called once per frame
	void Update () {
		  if (Time.timeScale == 1)
		 {
			// The delay counter only advances while the time scale is exactly 1.
			d += Time.deltaTime;
			if(UpAndDown){
				if(d>=Delay){
				RE.enabled = true;
					// Example: start y 2 gives bounds 3 and 1. The enemy climbs to 3, sets up,
					// then descends to 1 and clears it.
					if (transform.position.y < posU && !up)
					{
						transform.Translate(Vector3.up*Time.deltaTime*speed);
					}else if (transform.position.y >= posU){
						up = true;
					}
					
					if (transform.position.y > posD && up)
					{
						transform.Translate(Vector3.down*Time.deltaTime*speed);
					}else if( transform.position.y <= posD)
					{
						up = false;
					}
				}
			}
			if(DownOnly){
				if(d>=Delay){
					RE.enabled = true;
					transform.Translate(Vector3.down*Time.deltaTime*speed);
					up = true;
				}
			}
			if(UpOnly){
				if(d>=Delay){
					RE.enabled = true;
					transform.Translate(Vector3.up*Time.deltaTime*speed);
					up = false;
				}
			}
		 }
	}
}
