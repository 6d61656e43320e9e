using UnityEngine;

namespace Modular.UI.Settings
{
    /// <summary>
    /// One screen of the settings panel, writing a player's changes into the shared settings.
    /// </summary>
    public abstract class SettingsScreen : MonoBehaviour
    {
        [SerializeField]
        private string screenName;

        public GameObject settingsScreenObject;

        public string ScreenName => screenName;

        protected Data.Settings Settings { get; private set; }

        /// <summary>
        /// Keeps the shared settings, which CloseSettings saves; overrides hook the controls to them.
        /// </summary>
        public virtual void Load(Data.Settings settings)
        {
            Settings = settings;
        }

        /// <summary>
        /// Puts the current values of the settings into the controls.
        /// </summary>
        public abstract void LoadScreen();
    }
}
