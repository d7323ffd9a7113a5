// Stand-in of Unity's Input, Time, Screen and Cursor: the host (EngineHost) sets the input for a
// frame; no device is read.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode
    {
        None = 0,
        Escape = 27,
        Space = 32,
    }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
        internal static readonly HashSet<string> buttons = new HashSet<string>();
        // Held until the host sets them again
        internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        internal static bool bDown, bHeld, bUp;

        // Bottom-left origin
        public static Vector3 mousePosition { get; internal set; }

        public static bool anyKeyDown
        {
            get { return keys.Count > 0 || buttons.Count > 0 || bDown; }
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return keys.Contains(key);
        }

        public static bool GetButtonDown(string buttonName)
        {
            return buttons.Contains(buttonName);
        }

        public static float GetAxis(string axisName)
        {
            float value;
            return axes.TryGetValue(axisName, out value) ? value : 0f;
        }

        public static bool GetMouseButtonDown(int button)
        {
            return button == 0 && bDown;
        }

        public static bool GetMouseButton(int button)
        {
            return button == 0 && bHeld;
        }

        public static bool GetMouseButtonUp(int button)
        {
            return button == 0 && bUp;
        }

        // One-frame input is cleared at the end of every frame.
        internal static void EndFrame()
        {
            keys.Clear();
            buttons.Clear();
            bDown = bHeld = bUp = false;
        }
    }

    public static class Time
    {
        public static float timeScale = 1f;
        public static float deltaTime { get; internal set; }
        public static float unscaledDeltaTime { get; internal set; }
        public static float realtimeSinceStartup { get; internal set; }
        // Scaled time, for Invoke and delayed Destroy
        internal static float time;
    }

    public static class Screen
    {
        public static int width = 1920;
        public static int height = 1080;
    }

    public enum CursorLockMode
    {
        None,
        Locked,
    }

    public static class Cursor
    {
        public static bool visible = true;
        public static CursorLockMode lockState;
    }
}
