/*
 * Turns the saved mega bomb power into damage. The damage is subtracted from the health of a boss
 * or station part the blast's trigger touches. The blast then disables its own collider, so it
 * stops damaging after its first matching hit.
 */
using UnityEngine;

public class MegaBombDamge : MonoBehaviour {
	public int MegaBlastPower;
	

	
	void Start () {
		 MegaBlastPower = PlayerPrefs.GetInt("MegaBombPower");
		// A missing key and a saved 0 both read as 0, so either gives 10.
		if(MegaBlastPower == 0){MegaBlastPower = 10;}
	}

	
	void OnTriggerEnter(Collider other){
		// The component checks are independent. An object carrying two listed components takes the
		// damage on each.
		if(other.CompareTag("Boss")){
			if(other.GetComponent<BossPart>() != null){
				other.GetComponent<BossPart>().Live = other.GetComponent<BossPart>().Live - MegaBlastPower;
				// Example: power 10 against a part at 25 leaves 15. A Boss- or Station-tagged
				// object with none of these components leaves the collider on.
				collider.enabled = false;
			}
			
			if(other.GetComponent<Boss3Part>() != null){
				other.GetComponent<Boss3Part>().Live = other.GetComponent<Boss3Part>().Live - MegaBlastPower;
				collider.enabled = false;
			}
			
			if(other.GetComponent<BossMeteorPart>() != null){
				other.GetComponent<BossMeteorPart>().Lives = other.GetComponent<BossMeteorPart>().Lives - MegaBlastPower;
				collider.enabled = false;
			}
			
			if(other.GetComponent<BossTaran>() != null){
				other.GetComponent<BossTaran>().Lives = other.GetComponent<BossTaran>().Lives - MegaBlastPower;
				collider.enabled = false;
			}
			
			if(other.GetComponent<BossLazerPart>() != null){
				other.GetComponent<BossLazerPart>().Lives = other.GetComponent<BossLazerPart>().Lives - MegaBlastPower;
				collider.enabled = false;
			}

			
		}else if(other.CompareTag("Station")){
			if(other.GetComponent<StationPart>() != null){
				other.GetComponent<StationPart>().Lives = other.GetComponent<StationPart>().Lives - MegaBlastPower;
				collider.enabled = false;
			}
			
			if(other.GetComponent<StationMainPart>() != null){
				other.GetComponent<StationMainPart>().Lives = other.GetComponent<StationMainPart>().Lives - MegaBlastPower;
				collider.enabled = false;
			}
			
			
		}
	}
	
}
