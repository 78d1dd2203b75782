/*
 * Opens and closes the settings and options panels, quits the application, and applies the
 * fullscreen and sound toggles.
 */
using UnityEngine;

public class SettingMenu : MonoBehaviour
{
    public GameObject Settings;
    public GameObject Options;

    public void CloseSettings()
    {
        Settings.SetActive(false);
    }

    public void CloseOptions()
    {
        Options.SetActive(false);
    }

    public void OpenSettings()
    {
        Settings.SetActive(true);
    }

    public void OpenOptions()
    {
        Options.SetActive(true);
    }

    public void QuitGame()
    {
        Application.Quit();
    }

    public void SetFullscreen(bool isFullscreen)
    {
        Screen.fullScreen = isFullscreen;
    }

    public void SetVolume(bool isOpenVolume)
    {
        // Sets the global listener volume, so the toggle mutes or restores every sound at once
        // rather than setting a level.
        AudioListener.volume = isOpenVolume ? 1 : 0;
    }

}
