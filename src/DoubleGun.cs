/*
 * Fires a pair of shots from the up and down points every ShootingSpeed seconds while timeScale is
 * above 0.9. LaserType from PlayerPrefs selects the plain or the double laser.
 */
using UnityEngine;

public class DoubleGun : MonoBehaviour 
{
	public string GunName;
	public GameObject Laser;
	public GameObject DoubleLaser;
	public GameObject ShootingPointUp;
	public GameObject ShootingPointDown;

	private int laser;
	public float ShootingSpeed = 1f;
	private float timer = 1f;
	
	void Start () 
	{
		laser = PlayerPrefs.GetInt("LaserType");
		ShootingSpeed = PlayerPrefs.GetFloat("FireRate" + GunName);
	
		// A missing FireRate key reads as 0, which would fire every frame, so it falls back to one
		// shot pair per second.
		if (ShootingSpeed == 0f)
		{
			ShootingSpeed = 1f;
		}
	}
	
	void Update () 
	{
		// On a firing frame the timer resets instead of counting down. A LaserType other than 0 or
		// 1 enters this branch but fires nothing.
		if (Time.timeScale > 0.9f && timer <= 0)
		{
			if (laser == 0)
			{
				Instantiate(Laser,ShootingPointUp.transform.position,Quaternion.identity);
				Instantiate(Laser,ShootingPointDown.transform.position,Quaternion.identity);
				timer = ShootingSpeed;
			}
			else if (laser == 1)
			{
				Instantiate(DoubleLaser,ShootingPointUp.transform.position,Quaternion.identity);
				Instantiate(DoubleLaser,ShootingPointDown.transform.position,Quaternion.identity);
				timer = ShootingSpeed;
			}
		}
		
		else if (timer >= 0)
		{
			timer -= Time.deltaTime;
		}
	}
}
