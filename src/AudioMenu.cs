/*
 * Plays the Click clip once on the attached audio source.
 */
using UnityEngine;

public class AudioMenu : MonoBehaviour 
{
    public AudioClip Click;
    public void PlayClick()
    {
        audio.PlayOneShot(Click);
    }
}
