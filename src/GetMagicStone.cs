/*
 * Panel for the magic-stone cave. GetLoot plays a sound, destroys the stone object and reveals the
 * stone and exit buttons. exitBtn hides this panel, resumes the cave's music and puts the player
 * back at the exit point.
 */
using UnityEngine;

public class GetMagicStone : MonoBehaviour
{
    public CaveScript yellowCave;
    public Transform ExitCave;
    private AudioSource getLootAudio;
    public GameObject magicStone;
    public GameObject ExitBtn;
    public GameObject magicStoneBtn;
    private void Start() {
        getLootAudio = GetComponent<AudioSource>();
    }
    public void GetLoot() {
        getLootAudio.Play();
        Destroy(magicStone);
        magicStoneBtn.SetActive(true);
        ExitBtn.SetActive(true);
    }
    public void exitBtn() {
        gameObject.SetActive(false);
        yellowCave.gameBackMusic.Play();
        yellowCave.ray.transform.position = ExitCave.position;
        yellowCave.ray.SetActive(true);
    }
}
