/*
 * Tests the settings panel end to end through the stored preferences. The constructor saves known
 * settings before each test, BuildPanel wires both screens to fresh controls and sends Awake, and
 * the tests then open, switch and close screens and set controls as a player would. Values written
 * on close are read back both through Settings.Load and through a second panel.
 */
using System.Collections.Generic;
using Modular.Data;
using Modular.Scriptables;
using Modular.UI.Settings;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SettingsPanelTests
{
    private GameObject _audioObject;
    private GameObject _graphicsObject;
    private Slider _music;
    private Dropdown _resolution;
    private Toggle _crt;

    public SettingsPanelTests()
    {
        var stored = new Settings();
        stored.audio.musicVolume = 0.5f;
        stored.graphics.width = 2560;
        stored.graphics.height = 1440;
        // PlayerPrefs is static and file-backed, so each test first overwrites what an earlier
        // test saved: music 0.5 and 2560 by 1440.
        stored.Save();
    }

    /// <summary>The panel as a scene holds it: both screens with their controls, and Awake sent.</summary>
    private SettingsUIManager BuildPanel()
    {
        (_audioObject, _graphicsObject) = (new GameObject("Audio"), new GameObject("Graphics"));
        (_music, _resolution, _crt) = (new Slider(), new Dropdown(), new Toggle());
        _audioObject.SetActive(false);
        _graphicsObject.SetActive(false);
        var resolutionList = ScriptableObject.CreateInstance<ResolutionList>();
        // 2560 by 1440 is index 2, the stored size; 1280 by 720 at index 1 is the one the second
        // test picks.
        resolutionList.resolutions = new List<Vector2> { new Vector2(1920, 1080), new Vector2(1280, 720), new Vector2(2560, 1440) };
        var panel = new GameObject("Settings");
        var screens = new List<SettingsScreen>
        {
            panel.AddComponent<AudioSettingsScreen>().Set("screenName", "Audio").Set("settingsScreenObject", _audioObject)
                .Set("musicSlider", _music).Set("soundsSlider", new Slider()).Set("ambientSlider", new Slider()),
            panel.AddComponent<GraphicsSettingsScreen>().Set("screenName", "Graphics").Set("settingsScreenObject", _graphicsObject)
                .Set("resolutionList", resolutionList).Set("resolutionDropdown", _resolution)
                .Set("windowModeDropdown", new Dropdown()).Set("crtToggle", _crt)
        };
        var manager = panel.AddComponent<SettingsUIManager>().Set("settingsScreens", screens);
        // Awake alone readies the panel; Start is never sent here.
        panel.SendMessage("Awake");
        return manager;
    }

    [Fact]
    public void PanelShowsOneScreenAtATimeWithTheStoredValues()
    {
        var panel = BuildPanel();

        panel.ShowSettings();
        Assert.Equal((true, false), (_audioObject.activeSelf, _graphicsObject.activeSelf));
        Assert.Equal(0.5f, _music.value);

        panel.ShowScreen("Graphics");
        Assert.Equal((false, true), (_audioObject.activeSelf, _graphicsObject.activeSelf));
        Assert.Equal(2, _resolution.value);

        // Asking for the shown screen again leaves it shown.
        panel.ShowScreen("Graphics");
        Assert.Equal((false, true), (_audioObject.activeSelf, _graphicsObject.activeSelf));

        panel.CloseSettings();
        Assert.False(_graphicsObject.activeSelf);
    }

    [Fact]
    public void ChangesMadeThroughTheControlsAreSavedOnClose()
    {
        var panel = BuildPanel();
        panel.ShowSettings();
        // Setting a control's value raises its onValueChanged as a player's change would, so the
        // screens' listeners record it.
        _music.value = 0.25f;
        panel.ShowScreen("Graphics");
        _resolution.value = 1;
        _crt.isOn = false;
        panel.CloseSettings();

        var loaded = new Settings();
        loaded.Load();
        Assert.Equal((0.25f, 1280, 720, false),
            (loaded.audio.musicVolume, loaded.graphics.width, loaded.graphics.height, loaded.graphics.isCRTEnabled));
        Assert.Equal(0.25f, PlayerPrefs.GetFloat("settings_audio_musicVolume"));

        // A second panel loads the saved values back into its new controls.
        BuildPanel().ShowScreen("Graphics");
        Assert.Equal((1, false), (_resolution.value, _crt.isOn));
    }
}
