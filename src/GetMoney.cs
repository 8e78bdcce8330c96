/*
 * While GetCoins is set, the stored CoinsScore is overwritten with 1000000 every frame.
 */
using UnityEngine;

public class GetMoney : MonoBehaviour {

    public bool GetCoins;

	void Start ()
    {
	
	}

    void Update()
    {
        if (GetCoins)
        {
            PlayerPrefs.SetInt("CoinsScore", 1000000);
        }        
    }
}
