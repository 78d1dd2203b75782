/*
 * Panel for the magic-book cave. GetLoot plays a sound, destroys the book object and reveals only
 * the exit button. exitBtn hides this panel, resumes the cave's music, returns the player at the
 * exit point and only then shows the object for using the book.
 */
using UnityEngine;
using UnityEngine.UI;

public class GetMagicBook : MonoBehaviour
{
    public CaveScript greenCave;
    public Transform ExitCave;
    private AudioSource getLootAudio;
    public GameObject magicBook;
    public GameObject ExitBtn;
    public GameObject UsingMagicBook;
    private void Start() {
        getLootAudio = GetComponent<AudioSource>();
    }
    public void GetLoot() {
        getLootAudio.Play();
        Destroy(magicBook);
        ExitBtn.SetActive(true);
    }
    public void exitBtn() {
        gameObject.SetActive(false);
        greenCave.gameBackMusic.Play();
        greenCave.ray.transform.position = ExitCave.position;
        greenCave.ray.SetActive(true);
        UsingMagicBook.SetActive(true);
    }
}
