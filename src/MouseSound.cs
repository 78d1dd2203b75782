/*
 * Plays hover and press clips through one AudioSource; PlayOneShot lets clips overlap instead of
 * restarting.
 */
using UnityEngine;

public class MouseSound : MonoBehaviour
{
    public AudioSource myFx;
    public AudioClip hoverFx;
    public AudioClip pressFx;
    public void HoverSound()
    {
        myFx.PlayOneShot(hoverFx);
    }

    public void PressSound()
    {
        myFx.PlayOneShot(pressFx);
    }
}
