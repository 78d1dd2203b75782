/*
 * When the Ray-tagged player enters this trigger, hides the player, pauses the background music
 * and shows the cave panel.
 */
using UnityEngine;

public class CaveScript : MonoBehaviour
{
    public GameObject ray;
    public AudioSource gameBackMusic;
    public GameObject panel;
    private void OnTriggerEnter2D(Collider2D other) {
        if (other.gameObject.CompareTag("Ray")) {
            ray.SetActive(false);
            gameBackMusic.Pause();
            panel.SetActive(true);
        }
    }
}
