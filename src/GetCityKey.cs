/*
 * Panel for the city-key cave. GetLoot plays a sound, destroys the key object and reveals the key
 * and exit buttons. exitBtn hides this panel, resumes the cave's music and returns the player at
 * the exit point, undoing what CaveScript did on entry.
 */
using UnityEngine;

public class GetCityKey : MonoBehaviour
{
    public CaveScript whiteCave;
    public Transform ExitCave;
    private AudioSource getLootAudio;
    public GameObject cityKey;
    public GameObject ExitBtn;
    public GameObject CityKeyBtn;
    private void Start() {
        getLootAudio = GetComponent<AudioSource>();
    }
    public void GetLoot() {
        getLootAudio.Play();
        Destroy(cityKey);
        CityKeyBtn.SetActive(true);
        ExitBtn.SetActive(true);
    }
    public void exitBtn() {
        gameObject.SetActive(false);
        whiteCave.gameBackMusic.Play();
        whiteCave.ray.transform.position = ExitCave.position;
        whiteCave.ray.SetActive(true);
    }
}
