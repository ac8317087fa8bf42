// Stand-ins for UnityEngine.Screen, Input, SystemInfo and LayerMask: state only (no display, no touches).
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Screen
    {
        public static int width { get; set; } = 1136;
        public static int height { get; set; } = 640;
        public static ScreenOrientation orientation { get; set; } = ScreenOrientation.LandscapeLeft;
        public static int sleepTimeout { get; set; } = -2;
        public static bool autorotateToPortrait { get; set; }
        public static bool autorotateToPortraitUpsideDown { get; set; }
        public static bool autorotateToLandscapeLeft { get; set; } = true;
        public static bool autorotateToLandscapeRight { get; set; } = true;
    }

    public enum ScreenOrientation { Unknown = 0, Portrait = 1, PortraitUpsideDown = 2, LandscapeLeft = 3, LandscapeRight = 4, AutoRotation = 5, Landscape = 3 }

    public static class Input
    {
        public static Vector3 mousePosition { get; set; }
        /// <summary>
        /// Presses never register here: both mouse button checks and GetKeyUp return false for any
        /// argument, unlike Unity, which reports the frame's input.
        /// </summary>
        public static bool GetMouseButtonDown(int button) { return false; }
        public static bool GetMouseButtonUp(int button) { return false; }
        public static bool GetKeyUp(KeyCode key) { return false; }
    }

    public enum KeyCode { None = 0, Escape = 27 }

    public static class SystemInfo
    {
        public static string deviceUniqueIdentifier { get { return "0000000000000000"; } }
    }

    // Layers: Unity's built-in ones, and each other name the next free user layer (the project settings are not in the repo).
    public struct LayerMask
    {
        static readonly List<string> names = new List<string> { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "" };
        int mask;

        public int value { get { return mask; } set { mask = value; } }
        public static implicit operator int(LayerMask m) { return m.mask; }
        public static implicit operator LayerMask(int m) { return new LayerMask { mask = m }; }

        public static int NameToLayer(string layerName)
        {
            int i = names.IndexOf(layerName);
            // Unity gives -1 for a layer name the project does not define. Here an unknown name is
            // appended and takes the next layer, from 8 up to 31, and only after 32 names does it
            // give -1.
            if (i < 0 && !string.IsNullOrEmpty(layerName) && names.Count < 32) { names.Add(layerName); i = names.Count - 1; }
            return i;
        }
    }
}
