/*
 * Ties three volume sliders to the audio part of the shared settings. Load must run first: it
 * keeps the settings and adds one listener per slider that copies each new value into its volume.
 * LoadScreen then sets the sliders from the stored volumes; before Load, Settings is null.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Modular.UI.Settings
{
    /// <summary>
    /// Sliders for the music, sounds and ambient volumes.
    /// </summary>
    public class AudioSettingsScreen : SettingsScreen
    {
        [SerializeField]
        private Slider musicSlider;
        [SerializeField]
        private Slider soundsSlider;
        [SerializeField]
        private Slider ambientSlider;

        public override void Load(Data.Settings settings)
        {
            base.Load(settings);

            musicSlider.onValueChanged.AddListener(value => Settings.audio.musicVolume = value);
            soundsSlider.onValueChanged.AddListener(value => Settings.audio.soundsVolume = value);
            ambientSlider.onValueChanged.AddListener(value => Settings.audio.ambientVolume = value);
        }

        public override void LoadScreen()
        {
            musicSlider.value = Settings.audio.musicVolume;
            soundsSlider.value = Settings.audio.soundsVolume;
            ambientSlider.value = Settings.audio.ambientVolume;
        }
    }
}
