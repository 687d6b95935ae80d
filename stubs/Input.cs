// Stand-in for the game engine's input (not the real engine): no device, the host sets the state.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum KeyCode { None = 0, Escape = 27 }

    public struct Touch
    {
        public Vector2 position { get; set; }
        public Vector2 deltaPosition { get; set; }
    }

    // The host sets heldKeys, heldMouseButtons (bit n = button n), mousePosition and touches before a
    // frame. Each Engine.RunFrame compares the held state with the one seen by the previous frame:
    // GetKeyDown/GetMouseButtonDown answer true only during the first frame something is held.
    public static class Input
    {
        private static readonly HashSet<KeyCode> keysNow = new HashSet<KeyCode>(), keysBefore = new HashSet<KeyCode>();
        private static int buttonsNow, buttonsBefore;

        public static KeyCode[] heldKeys { get; set; } = new KeyCode[0];
        public static int heldMouseButtons { get; set; }
        public static Vector3 mousePosition { get; set; }
        public static Touch[] touches { get; set; } = new Touch[0];

        public static Touch GetTouch(int index) { return touches[index]; }

        public static bool GetKeyDown(KeyCode key) { return keysNow.Contains(key) && !keysBefore.Contains(key); }

        public static bool GetMouseButtonDown(int button) { return Bit(buttonsNow, button) && !Bit(buttonsBefore, button); }

        internal static void BeginFrame()
        {
            keysBefore.Clear();
            keysBefore.UnionWith(keysNow);
            keysNow.Clear();
            keysNow.UnionWith(heldKeys ?? Enumerable.Empty<KeyCode>());
            buttonsBefore = buttonsNow;
            buttonsNow = heldMouseButtons;
        }

        private static bool Bit(int mask, int button) { return (mask & (1 << button)) != 0; }
    }
}
