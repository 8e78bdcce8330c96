/*
 * Picks which enemy variant to show for the current stage and passes the spawn delay to it. Start
 * reads CurrentLevel from the GameMangaer on the "_Scripts" object. Costum then maps that level to
 * an index into Enemy, sometimes by a random roll, and activates only that child.
 */
using UnityEngine;

public class EnemyCostum : MonoBehaviour
{
    public GameMangaer GM;
    public GameObject[] Enemy;
    public int type;
    public int p;
    public int level;
    public float Delay;
	
	void Start ()
    {
	    // This must run before Costum, because the level it reads decides the variant.
	    GM = GameObject.Find("_Scripts").GetComponent<GameMangaer>();
        level = GM.CurrentLevel;
        Costum();
    }

    private void Costum()
    {
        // The level steps through the indices every forty levels. Each index holds alone for one
        // band (up to 14, 41–54, 81–94, 121–134, above 160). Between those bands come two mixed
        // bands: the first leans toward the lower index and the second splits nearly evenly.
        if (level <= 14)
        {
            type = 0;
        }
        else if (level > 14 && level <= 30)
        {
            // Random.Range with int arguments excludes 100, so p is 0 to 99. p <= 70 covers 71
            // values, so the lower index wins about 71% of the time: p = 70 keeps 0 and p = 71
            // gives 1.
            p = Random.Range(0, 100);
            if (p <= 70)
            {
                type = 0;
            }
            else if (p > 70)
            {
                type = 1;
            }
        }
        else if (level > 30 && level <= 40)
        {
            p = Random.Range(0, 100);
            // Here 51 of the 100 values keep the lower index.
            if (p <= 50)
            {
                type = 0;
            }
            else if (p > 50)
            {
                type = 1;
            }
        }
        else if (level > 40 && level<= 54)
        {
            type = 1;
        }
        else if (level > 54 && level <= 70)
        {
            p = Random.Range(0, 100);
            if (p <= 70)
            {
                type = 1;
            }
            else if (p > 70)
            {
                type = 2;
            }
        }
        else if (level > 70 && level <= 80)
        {
            p = Random.Range(0, 100);
            if (p <= 50)
            {
                type = 1;
            }
            else if (p > 50)
            {
                type = 2;
            }
        }
        else if (level > 80 && level <= 94)
        {
            type = 2;
        }
        else if (level > 94 && level <= 110)
        {
            p = Random.Range(0, 100);
            if (p <= 70)
            {
                type = 2;
            }
            else if (p > 70)
            {
                type = 3;
            }
        }
        else if (level > 110 && level <= 120)
        {
            p = Random.Range(0, 100);
            if (p <= 50)
            {
                type = 2;
            }
            else if (p > 50)
            {
                type = 3;
            }
        }
        else if (level > 120 && level <= 134)
        {
            type = 3;
        }
        else if (level > 134 && level <= 150)
        {
            p = Random.Range(0, 100);
            if (p <= 70)
            {
                type = 3;
            }
            else if (p > 70)
            {
                type = 4;
            }
        }
        else if (level > 150 && level <= 160)
        {
            p = Random.Range(0, 100);
            if (p <= 50)
            {
                type = 3;
            }
            else if (p > 50)
            {
                type = 4;
            }
        }
        else if (level>160)
        {
            type = 4;
        }

        // Each pass turns off Enemy[i] and then switches Enemy[type] back on, so only Enemy[type]
        // is active after the loop. type must be a valid index, so Enemy needs five entries once
        // levels above 134 can yield index 4.
        for (int i = 0; i < Enemy.Length; i++)
        {
            Enemy[i].SetActive(false);
            Enemy[type].SetActive(true);
            Enemy[type].GetComponent<MoveEnemy>().Delay = Delay;
        }
    }
}
