// Stand-in for Unity's Input and KeyCode, fed by the host; not Unity itself.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
    public enum KeyCode { None, A, D, E, F, H, K, R, S, W, Space, Escape, LeftShift, UpArrow, DownArrow, LeftArrow, RightArrow, Mouse0, Mouse1 }

    public static class Input {
        internal static HashSet<KeyCode> held = new HashSet<KeyCode>(), before = new HashSet<KeyCode>();
        internal static float mouseX, mouseY;

        public static bool GetKey(KeyCode key) { return held.Contains(key); }
        public static bool GetKey(string name) { return GetKey(Enum.Parse<KeyCode>(name, true)); }
        public static bool GetKeyDown(KeyCode key) { return held.Contains(key) && !before.Contains(key); }
        public static bool GetKeyUp(KeyCode key) { return !held.Contains(key) && before.Contains(key); }
        public static bool GetMouseButtonDown(int button) { return GetKeyDown(KeyCode.Mouse0 + button); }
        public static bool GetButtonDown(string name) { return name == "Fire1" && GetMouseButtonDown(0); }
        public static bool anyKeyDown { get { return held.Any(k => !before.Contains(k)); } }

        /// <summary>
        /// Horizontal and Vertical jump straight to -1, 0 or 1 here, without Unity's smoothing, and
        /// an unknown axis name gives 0 where Unity throws.
        /// </summary>
        public static float GetAxis(string name) {
            switch (name) {
                case "Mouse X": return mouseX;
                case "Mouse Y": return mouseY;
                case "Horizontal": return Axis(KeyCode.D, KeyCode.RightArrow) - Axis(KeyCode.A, KeyCode.LeftArrow);
                case "Vertical": return Axis(KeyCode.W, KeyCode.UpArrow) - Axis(KeyCode.S, KeyCode.DownArrow);
            }
            return 0;
        }

        static float Axis(KeyCode key, KeyCode arrow) { return GetKey(key) || GetKey(arrow) ? 1 : 0; }
    }
}
