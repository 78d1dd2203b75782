/*
 * Loads the scene named GameScene, replacing the current one.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Starter : MonoBehaviour
{
    public void Load() {
        SceneManager.LoadScene("GameScene");
    }
}
