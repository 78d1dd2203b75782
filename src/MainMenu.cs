/*
 * Menu button handlers: two scene loads by name, which need those scenes in the build, and an
 * application quit.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MainMenu : MonoBehaviour
{
    public void NewGame ()
    {
        SceneManager.LoadScene("StarterScene");
    }
    public void StartGame ()
    {
        SceneManager.LoadScene("SampleScene");
    }
    public void QuitGame ()
    {
        Application.Quit();
    }

}
