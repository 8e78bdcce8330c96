/*
 * Tracks one boss part's life. When it reaches zero, the part decrements the main boss's part
 * count once and plays its explosion before it is removed.
 */
using UnityEngine;
using System.Collections;

public class Boss3Part : MonoBehaviour 
{
    public Boss3Main BM;
    public float Live;
    public ParticleSystem Expl;
    public bool MainPart;
    private bool dead;
	void Start () 
    {
        Expl.particleSystem.Pause();
	}
    /// <summary>
    /// An ordinary part vanishes after 1 s, with collider and renderer off, and is destroyed at 2
    /// s.
    /// </summary>
    IEnumerator Destr()
    {
        Expl.particleSystem.Play();
        yield return new WaitForSeconds(1);
        collider.enabled = false;
        renderer.enabled = false;
        yield return new WaitForSeconds(1);
        Destroy(gameObject);
    }
    /// <summary>
    /// The main part stays visible without a collider until it is destroyed at 5 s.
    /// </summary>
    IEnumerator DestrMain()
    {
        Expl.particleSystem.Play();
        yield return new WaitForSeconds(1);
        collider.enabled = false;
        yield return new WaitForSeconds(4);
        Destroy(gameObject);
    }
	void FixedUpdate () 
    {
        if (Time.timeScale == 1)
        {
            // dead keeps the count from dropping again on later physics steps.
            if (Live <= 0 && dead == false)
            {
                if (MainPart == false)
                {
                    StartCoroutine(Destr());
                    BM.BossParts = BM.BossParts - 1;
                    dead = true;
                }
                else if (MainPart == true)
                {
                    StartCoroutine(DestrMain());
                    BM.BossParts = BM.BossParts - 1;
                    dead = true;
                }
            }
        }
	}
}
