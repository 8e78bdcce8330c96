/*
 * Spins the bullet once at start, steps it every unpaused frame, and destroys it on entering a
 * kill-tagged trigger.
 */
using UnityEngine;

public class DestroyDoubleBullet : MonoBehaviour
{
    public float speed = 1;
    private void Start(){
        transform.Rotate(0f,0f,90f);
    }
    void Update()
    {
        
        // A timeScale of 0 or any slowdown to 0.9 or below freezes the bullet.
        if(Time.timeScale > 0.9f){
            // The step is in local space, so after the 90° spin local -Y points along world +X.
            transform.Translate(0, speed *  -1, 0);
        }
    }
    private void OnTriggerEnter(Collider other)
     {
        if (other.CompareTag("KillPlin"))
        {
            Destroy(gameObject);
        }
     }
}
