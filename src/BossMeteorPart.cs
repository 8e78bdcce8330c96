/*
 * A hittable part of BossMeteor. Its collider stays off until MainPart goes below x 5, unless
 * Depend is set. Once its Lives reaches zero, it swaps Parts[part1] for PartsDamaged[part1] and,
 * if emptypart is set, hides Parts[part2].
 */
using UnityEngine;

public class BossMeteorPart : MonoBehaviour 
{
	public float Lives;
	public BossMeteor BM;
	public Transform MainPart;
	
	public int part1;
	public int part2;
	
	public bool Depend;
	public bool emptypart;
	private bool dead;
	
	void Start () 
	{
		GetComponent<Collider>().enabled = false;
	}

	private void FixedUpdate()
	{
		if (MainPart.transform.position.x < 5f && !Depend)
		{
			GetComponent<Collider>().enabled = true;
		}
		
		if (Lives <= 0f)
		{
			GetComponent<Collider>().enabled = false;
			if (emptypart)
			{
				BM.Parts[part2].SetActive(false);
			}
			BM.PartsDamaged[part1].SetActive(true);
			BM.Parts[part1].SetActive(false);
			// The swap repeats every physics step, but dead lets the boss lose only one life per
			// part.
			if (!dead)
			{
				BM.Lives -= 1;
				dead = true;
			}
		}
	}
}
