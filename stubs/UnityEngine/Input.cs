// A stand-in for the Unity engine, not Unity's code: the keys, which the host holds and releases
// between frames.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode { LeftArrow, RightArrow, UpArrow, DownArrow, Escape, Space, A, E }

    public static class Input
    {
        static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), pressed = new HashSet<KeyCode>(),
            released = new HashSet<KeyCode>(), taps = new HashSet<KeyCode>();
        static HashSet<KeyCode> down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();

        public static bool GetKey(KeyCode key) => held.Contains(key);
        public static bool GetKeyDown(KeyCode key) => down.Contains(key);
        public static bool GetKeyUp(KeyCode key) => up.Contains(key);
        public static bool GetKey(string name) => GetKey(Enum.Parse<KeyCode>(name, true));
        public static bool GetKeyDown(string name) => GetKeyDown(Enum.Parse<KeyCode>(name, true));

        // Right minus left arrow, or up minus down, with no smoothing.
        public static float GetAxis(string axisName)
            => axisName == "Horizontal" ? Axis(KeyCode.RightArrow, KeyCode.LeftArrow) : Axis(KeyCode.UpArrow, KeyCode.DownArrow);

        static float Axis(KeyCode positive, KeyCode negative) => (GetKey(positive) ? 1 : 0) - (GetKey(negative) ? 1 : 0);

        internal static void Hold(KeyCode key)
        {
            if (held.Add(key)) pressed.Add(key);
        }

        internal static void Release(KeyCode key)
        {
            if (held.Remove(key)) released.Add(key);
        }

        // Down in the next frame only, then released after it.
        internal static void Tap(KeyCode key)
        {
            Hold(key);
            taps.Add(key);
        }

        internal static void NextFrame()
        {
            down = new HashSet<KeyCode>(pressed);
            up = new HashSet<KeyCode>(released);
            pressed.Clear();
            released.Clear();
        }

        internal static void EndFrame()
        {
            foreach (KeyCode key in taps) Release(key);
            taps.Clear();
        }

        internal static void Clear()
        {
            held.Clear();
            pressed.Clear();
            released.Clear();
            taps.Clear();
            down.Clear();
            up.Clear();
        }
    }
}
