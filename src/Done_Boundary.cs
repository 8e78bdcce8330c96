/*
 * Holds X and Z min/max limits that can be edited in the Inspector.
 */
using UnityEngine;

[System.Serializable]
public class Done_Boundary 
{
	public float xMin, xMax, zMin, zMax;
}
