// A stand-in for the Unity engine, not Unity's code: time, screen, quality and application
// settings, and the attributes that the scripts carry.
using System;

namespace UnityEngine
{
    public static class Time
    {
        // The frame's game time: the host's frame time scaled by timeScale.
        public static float deltaTime { get; internal set; }
        public static float timeScale = 1;
    }

    public struct Resolution
    {
        public int refreshRate;
    }

    public static class Screen
    {
        public static int width { get; private set; }
        public static int height { get; private set; }
        public static Resolution currentResolution => new Resolution { refreshRate = 60 };

        public static void SetResolution(int width, int height, bool fullscreen, int preferredRefreshRate)
        {
            Screen.width = width;
            Screen.height = height;
        }
    }

    public static class QualitySettings
    {
        static int level;
        public static int vSyncCount;

        public static void SetQualityLevel(int index) => level = index;
        public static int GetQualityLevel() => level;
    }

    public enum RuntimePlatform { LinuxPlayer, WindowsPlayer }

    public static class Application
    {
        public static int targetFrameRate = -1;
        public static RuntimePlatform platform => RuntimePlatform.LinuxPlayer;
        internal static bool quitRequested;

        // A request that the host sees.
        public static void Quit() => quitRequested = true;
    }

    public static class Cursor
    {
        public static bool visible = true;
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspector : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class RequireComponent : Attribute
    {
        public RequireComponent(Type requiredComponent)
        {
        }
    }
}
