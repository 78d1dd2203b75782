/*
 * Exercises the menu and small UI scripts: scene loading and quitting from the menus, the settings
 * panels, timed hiding and destruction of messages, titles and popups, panel toggles and sounds,
 * TextMeshPro input validators and the dropdown sample. Most tests build their objects through the
 * GameTest helpers and check the effect either at once or after a counted number of frames.
 */
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class MenuTests : GameTest
{
    [Fact]
    public void MenusLoadTheirScenesAndQuit()
    {
        string loaded = null;
        // Records the name of the last scene loaded; the Starter check reads only this and not the
        // active scene.
        SceneManager.sceneLoaded += scene => loaded = scene.name;
        MainMenu menu = Make("Menu").AddComponent<MainMenu>();
        menu.NewGame();
        Frames();
        Assert.Equal("StarterScene", SceneManager.GetActiveScene().name);
        Assert.Equal("StarterScene", loaded);
        // Unity's == reports a destroyed object as null, so this checks that the menu object is
        // gone once the new scene has loaded.
        Assert.True(menu == null);

        Make("Starter").AddComponent<Starter>().Load();
        Frames();
        Assert.Equal("GameScene", loaded);
        menu = Make("Menu").AddComponent<MainMenu>();
        menu.StartGame();
        Frames();
        Assert.Equal("SampleScene", SceneManager.GetActiveScene().name);
        Assert.False(World.QuitRequested);
        menu.QuitGame();
        Assert.True(World.QuitRequested);
    }

    [Fact]
    public void SettingsOpenCloseAndSwitchFullscreenAndVolume()
    {
        SettingMenu menu = Make("Menu").AddComponent<SettingMenu>();
        menu.Settings = Hidden("Settings", menu.gameObject);
        menu.Options = Hidden("Options", menu.gameObject);
        menu.OpenSettings();
        menu.OpenOptions();
        Assert.True(menu.Settings.activeSelf && menu.Options.activeSelf);
        menu.CloseSettings();
        menu.CloseOptions();
        Assert.False(menu.Settings.activeSelf || menu.Options.activeSelf);

        menu.SetFullscreen(true);
        // false mutes to volume 0 and true restores 1, as the tuple asserts expect.
        menu.SetVolume(false);
        Assert.Equal((true, 0f), (Screen.fullScreen, AudioListener.volume));
        menu.SetFullscreen(false);
        menu.SetVolume(true);
        Assert.Equal((false, 1f), (Screen.fullScreen, AudioListener.volume));
        menu.QuitGame();
        Assert.True(World.QuitRequested);
    }

    [Fact]
    public void MessagesTitleAndTimedObjectsGoInTime()
    {
        Messages().SetText("Hello");
        Assert.Equal("Hello", Message);
        GameObject title = Make("Title");
        title.AddComponent<Title>().gameTitle = Make("GameTitle", title);
        GameObject popup = Make("Popup");
        Set(popup.AddComponent<DestroyInSeconds>(), "secondsToDestroy", 3f);
        title.SetActive(true);
        popup.SetActive(true);
        // Timelines add up across the waits: 1.75 s is 7 frames, the message is still shown then,
        // and it hides on frame 8, at 2 s.
        Seconds(1.75f);
        Assert.True(Messages().gameObject.activeSelf);
        Frames();
        Assert.False(Messages().gameObject.activeSelf);
        // Four more frames bring the total to 12, or 3 s, the popup's secondsToDestroy; the popup
        // still exists then and is gone on frame 13.
        Seconds(1);
        Assert.True(popup != null);
        Frames();
        Assert.True(popup == null);
        // 19 more frames make 32, or 8 s, with the title's child still there; the 33rd frame
        // removes it.
        Seconds(4.75f);
        Assert.NotNull(title.transform.Find("GameTitle"));
        Frames();
        Assert.Null(title.transform.Find("GameTitle"));
    }

    [Fact]
    public void PanelsOpenAndCloseAndSoundsPlay()
    {
        OpenGameObject opener = Make("Opener").AddComponent<OpenGameObject>();
        opener.Agameobject = Hidden("Panel", opener.gameObject);
        GameObject panel = opener.Agameobject;
        opener.Open();
        Assert.True(panel.activeSelf);
        opener.Close();
        Assert.False(panel.activeSelf);
        opener.OpenAndClose();
        Assert.True(panel.activeSelf);
        opener.OpenAndClose();
        Assert.False(panel.activeSelf);

        GameObject speaker = Make("Speaker");
        AudioSource source = speaker.AddComponent<AudioSource>();
        MouseSound sound = speaker.AddComponent<MouseSound>();
        sound.myFx = source;
        sound.hoverFx = new AudioClip();
        sound.pressFx = new AudioClip();
        speaker.AddComponent<AudioManager>();
        speaker.SetActive(true);
        sound.HoverSound();
        Assert.Same(sound.hoverFx, source.lastPlayed);
        sound.PressSound();
        Assert.Same(sound.pressFx, source.lastPlayed);
        // A frame runs before AudioManager.instance is used, and the clip is expected on the
        // speaker's AudioSource, the same one MouseSound plays through.
        Frames();
        AudioClip clip = new AudioClip();
        AudioManager.instance.AudioPlay(clip);
        Assert.Same(clip, source.lastPlayed);
    }

    [Fact]
    public void ValidatorsKeepDigitsAndFormatAPhoneNumber()
    {
        string text = "1";
        int pos = 1;
        TMP_DigitValidator digits = new TMP_DigitValidator();
        // A letter is refused with '\0' and leaves the text unchanged; a digit is returned and
        // appended, so "1" at position 1 becomes "15" at 2.
        Assert.Equal('\0', digits.Validate(ref text, ref pos, 'a'));
        Assert.Equal('5', digits.Validate(ref text, ref pos, '5'));
        Assert.Equal(("15", 2), (text, pos));

        text = "";
        TMP_PhoneNumberValidator phone = new TMP_PhoneNumberValidator();
        // A dash is refused on empty text; the ten digits, typed one at a time, come out grouped
        // as (123) 456-7890.
        Assert.Equal('\0', phone.Validate(ref text, ref pos, '-'));
        foreach (char c in "1234567890") phone.Validate(ref text, ref pos, c);
        Assert.Equal("(123) 456-7890", text);
    }

    [Fact]
    public void DropdownSampleShowsBothValuesOrAsksForASelection()
    {
        DropdownSample sample = Make("Sample").AddComponent<DropdownSample>();
        TextMeshProUGUI label = Label(sample.gameObject);
        TMP_Dropdown plain = Add<TMP_Dropdown>("Plain", sample.gameObject);
        TMP_Dropdown placeholder = Add<TMP_Dropdown>("Placeholder", sample.gameObject);
        Set(sample, "text", label);
        Set(sample, "dropdownWithoutPlaceholder", plain);
        Set(sample, "dropdownWithPlaceholder", placeholder);
        // A value of -1 leaves the placeholder dropdown unselected, which the sample reports as an
        // error.
        placeholder.value = -1;
        sample.OnButtonClick();
        Assert.Equal("Error: Please make a selection", label.text);
        plain.value = 2;
        placeholder.value = 1;
        sample.OnButtonClick();
        Assert.Equal("Selected values:\n2 - 1", label.text);
    }
}
