/*
 * Serializable holder of resolution, full-screen mode and a CRT toggle, defaulting to 1920 by 1080
 * in a full-screen window with CRT on.
 */
using UnityEngine;

namespace Modular.Data
{
    [System.Serializable]
    public class GraphicsSettings
    {
        public int width = 1920;
        public int height = 1080;
        public FullScreenMode windowMode = FullScreenMode.FullScreenWindow;
        public bool isCRTEnabled = true;
    }
}
