/*
 * Switches between settings screens, showing one at a time, around a single shared Settings
 * instance: Awake loads it from PlayerPrefs and hands it to every screen, ShowScreen swaps the
 * visible screen, and CloseSettings hides the current one and saves the settings back.
 */
using Modular.Data;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Modular.UI.Settings
{
    public class SettingsUIManager : MonoBehaviour
    {
        [SerializeField]
        private List<SettingsScreen> settingsScreens;

        private Dictionary<string, SettingsScreen> _settingsScreensDictionary = new();
        /// <summary>
        /// Qualified as Data.Settings because inside Modular.UI.Settings a bare Settings names the
        /// namespace.
        /// </summary>
        private Data.Settings _settings = new();

        private string _currentScreenName;

        private void Awake()
        {
            _settings.Load();

            foreach (var screen in settingsScreens)
            {
                // Each ScreenName must be unique, since Dictionary.Add throws on a duplicate key.
                _settingsScreensDictionary.Add(screen.ScreenName, screen);
                screen.Load(_settings);
            }
        }

        public void ShowSettings()
        {
            ShowScreen(_settingsScreensDictionary.Keys.First());
        }

        public void CloseSettings()
        {
            if (!string.IsNullOrEmpty(_currentScreenName))
            {
                _settingsScreensDictionary[_currentScreenName].settingsScreenObject.SetActive(false);
            }

            _currentScreenName = string.Empty;
            _settings.Save();
        }

        public void ShowScreen(string screenName)
        {
            // Reselecting the shown screen returns early so LoadScreen is not run again.
            if (screenName == _currentScreenName)
            {
                return;
            }

            if (!string.IsNullOrEmpty(_currentScreenName))
            {
                _settingsScreensDictionary[_currentScreenName].settingsScreenObject.SetActive(false);
            }

            var shownScreen = _settingsScreensDictionary[screenName];
            shownScreen.settingsScreenObject.SetActive(true);
            shownScreen.LoadScreen();

            _currentScreenName = screenName;
        }
    }
}
