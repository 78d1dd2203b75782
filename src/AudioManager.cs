/*
 * Holds a static instance, set in Start, that plays one-shot clips through this object's
 * AudioSource.
 */
using UnityEngine;

public class AudioManager : MonoBehaviour
{
    
    public static AudioManager instance { get; private set; }
    
    private AudioSource audioS;
    void Start()
    {
        instance = this;
        audioS = GetComponent<AudioSource>();
    }

    public void AudioPlay(AudioClip clip)
    {
        audioS.PlayOneShot(clip);
    }
    
}
