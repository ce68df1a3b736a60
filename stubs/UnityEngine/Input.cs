// Stand-in for UnityEngine.Input (the engine does not run here): the host presses and releases keys
// and moves the pointer; a press or release is seen by the next frame's scripts.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Input
    {
        private static readonly HashSet<KeyCode> _held = new HashSet<KeyCode>(), _down = new HashSet<KeyCode>(), _up = new HashSet<KeyCode>();
        public static Vector3 mousePosition { get; private set; }

        public static void Press(KeyCode key) { if (_held.Add(key)) _down.Add(key); }
        public static void Release(KeyCode key) { if (_held.Remove(key)) _up.Add(key); }
        public static void MoveMouse(float x, float y) { mousePosition = new Vector3(x, y, 0); }
        internal static void EndFrame() { _down.Clear(); _up.Clear(); }
        internal static void Clear() { _held.Clear(); EndFrame(); }

        public static bool GetKey(KeyCode key) => _held.Contains(key);
        public static bool GetKeyDown(KeyCode key) => _down.Contains(key);
        public static bool GetKeyUp(KeyCode key) => _up.Contains(key);
        public static bool GetMouseButton(int button) => GetKey(KeyCode.Mouse0);
        public static bool GetMouseButtonDown(int button) => GetKeyDown(KeyCode.Mouse0);
    }
}
