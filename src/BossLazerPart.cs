/*
 * Holds the boss's life and zeroes BL.Lives once its own Lives run out.
 */
using UnityEngine;

public class BossLazerPart : MonoBehaviour 
{
    public float Lives;
    public BossLazer BL;
	void Start () 
    {
	
	}
	void Update () 
    {
        if (Lives <= 0)
        {
            BL.Lives = 0;
        }
	}
}
