using Modular.Scriptables;
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace Modular.UI.Settings
{
    /// <summary>
    /// Dropdowns for the resolution and the window mode, and a toggle for the CRT effect.
    /// </summary>
    public class GraphicsSettingsScreen : SettingsScreen
    {
        [SerializeField]
        private ResolutionList resolutionList;
        [SerializeField]
        private Dropdown resolutionDropdown;
        [SerializeField]
        private Dropdown windowModeDropdown;
        [SerializeField]
        private Toggle crtToggle;

        public override void Load(Data.Settings settings)
        {
            base.Load(settings);

            // Clears the placeholder options that a dropdown has in the editor.
            resolutionDropdown.ClearOptions();
            resolutionDropdown.AddOptions(resolutionList.resolutions.Select(resolution => $"{resolution.x}x{resolution.y}").ToList());
            windowModeDropdown.ClearOptions();
            windowModeDropdown.AddOptions(Enum.GetNames(typeof(FullScreenMode)).ToList());

            resolutionDropdown.onValueChanged.AddListener(index =>
            {
                Settings.graphics.width = (int)resolutionList.resolutions[index].x;
                Settings.graphics.height = (int)resolutionList.resolutions[index].y;
            });
            windowModeDropdown.onValueChanged.AddListener(index => Settings.graphics.windowMode = (FullScreenMode)index);
            crtToggle.onValueChanged.AddListener(isOn => Settings.graphics.isCRTEnabled = isOn);
        }

        public override void LoadScreen()
        {
            var resolutionIndex = resolutionList.resolutions.FindIndex(resolution =>
                resolution.x == Settings.graphics.width && resolution.y == Settings.graphics.height);

            // A stored resolution that is not in the list leaves the dropdown where it was.
            if (resolutionIndex >= 0)
            {
                resolutionDropdown.value = resolutionIndex;
            }

            windowModeDropdown.value = (int)Settings.graphics.windowMode;
            crtToggle.isOn = Settings.graphics.isCRTEnabled;
        }
    }
}
