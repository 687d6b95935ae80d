// Stand-in for the game engine's static services (not the real engine): time, log, application and
// scenes, screen, random numbers, player prefs, resources and analytics. Nothing leaves the process.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine.Events;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Time
    {
        public static float time { get; private set; }
        public static float deltaTime { get; private set; }
        internal static float fixedDeltaTime { get; private set; }
        public static float timeSinceLevelLoad { get; private set; }
        public static float timeScale { get; set; } = 1f;
        internal static float unscaledTime { get; private set; }
        public static float unscaledDeltaTime { get; private set; }

        internal static void Advance(float unscaled)
        {
            unscaledTime += unscaled;
            unscaledDeltaTime = unscaled;
            deltaTime = unscaled * timeScale;
            // Fixed steps run at the scaled length of each frame; the engine's fixedDeltaTime is a
            // separate, settable interval, 0.02 s by default, that does not follow the frame
            // length.
            fixedDeltaTime = deltaTime;
            time += deltaTime;
            timeSinceLevelLoad += deltaTime;
        }

        internal static void LevelLoaded() { timeSinceLevelLoad = 0f; }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.Out.WriteLine(message); }
        public static void LogWarning(object message) { Console.Out.WriteLine("Warning: " + message); }
        internal static void LogError(object message) { Console.Error.WriteLine("Error: " + message); }
    }

    public class AsyncOperation : YieldInstruction { }

    public static class Application
    {
        public static string loadedLevelName { get; internal set; } = "";

        public static void LoadLevel(string name) { SceneManager.pendingLoad = name; }

        // A single loaded scene cannot be unloaded; the next LoadLevel replaces it.
        public static bool UnloadLevel(string scenePath) { return false; }

        public static void Quit() { Console.Out.WriteLine("Application.Quit"); }
    }

    public static class Screen
    {
        /// <summary>
        /// The screen is always 1080 by 1920 pixels, portrait, while the engine reports the real
        /// size of the window or display.
        /// </summary>
        public static int width { get { return 1080; } }
        public static int height { get { return 1920; } }
    }

    public static class Random
    {
        private static int seedField;
        private static ulong s0, s1;

        /// <summary>
        /// Seeds pass through SplitMix into an xorshift128+ state, so a given seed yields a
        /// different sequence from the one the engine's generator gives.
        /// </summary>
        static Random() { seed = Environment.TickCount; }

        public static int seed
        {
            get { return seedField; }
            set
            {
                seedField = value;
                ulong z = (ulong)(uint)value;
                s0 = SplitMix(ref z);
                s1 = SplitMix(ref z);
            }
        }

        public static int Range(int min, int max)
        {
            if (min == max) return min;
            ulong span = (ulong)Math.Abs((long)max - min);
            int offset = (int)(Next() % span);
            return min < max ? min + offset : min - offset;
        }

        public static float Range(float min, float max)
        {
            float t = (float)((Next() >> 40) / (double)((1UL << 24) - 1));
            return min + (max - min) * t;
        }

        private static ulong SplitMix(ref ulong z)
        {
            z += 0x9E3779B97F4A7C15UL;
            ulong r = z;
            r = (r ^ (r >> 30)) * 0xBF58476D1CE4E5B9UL;
            r = (r ^ (r >> 27)) * 0x94D049BB133111EBUL;
            return r ^ (r >> 31);
        }

        // xorshift128+
        private static ulong Next()
        {
            ulong x = s0, y = s1;
            s0 = y;
            x ^= x << 23;
            s1 = x ^ y ^ (x >> 17) ^ (y >> 26);
            return s1 + y;
        }
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Values live only in this dictionary for the life of the process; the engine's player
        /// prefs are written to disk and survive a restart.
        /// </summary>
        private static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public static void SetInt(string key, int value) { values[key] = value; }
        public static void SetFloat(string key, float value) { values[key] = value; }
        public static void SetString(string key, string value) { values[key] = value; }
        public static int GetInt(string key) { return GetInt(key, 0); }
        public static int GetInt(string key, int defaultValue) { return values.TryGetValue(key, out object v) && v is int i ? i : defaultValue; }
        public static float GetFloat(string key) { return GetFloat(key, 0f); }
        public static float GetFloat(string key, float defaultValue) { return values.TryGetValue(key, out object v) && v is float f ? f : defaultValue; }
        public static string GetString(string key) { return GetString(key, ""); }
        public static string GetString(string key, string defaultValue) { return values.TryGetValue(key, out object v) && v is string s ? s : defaultValue; }
        public static bool HasKey(string key) { return values.ContainsKey(key); }
        public static void DeleteKey(string key) { values.Remove(key); }
        public static void DeleteAll() { values.Clear(); }
    }

    public static class Resources
    {
        private static readonly Dictionary<string, AudioClip> clips = new Dictionary<string, AudioClip>();

        // Only .wav files under Resources/ beside the build exist; every other asset is missing (null).
        public static Object Load(string path)
        {
            if (clips.TryGetValue(path, out AudioClip cached)) return cached;
            string file = Resolve(Path.Combine(AppContext.BaseDirectory, "Resources"), path + ".wav");
            if (file == null) return null;
            return clips[path] = AudioClip.FromWav(file);
        }

        public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation(); }

        // Asset paths are case-insensitive, as in the engine.
        private static string Resolve(string dir, string relative)
        {
            foreach (string part in relative.Split('/'))
            {
                if (!Directory.Exists(dir)) return null;
                string match = Directory.EnumerateFileSystemEntries(dir)
                    .FirstOrDefault(e => string.Equals(Path.GetFileName(e), part, StringComparison.OrdinalIgnoreCase));
                if (match == null) return null;
                dir = match;
            }
            return File.Exists(dir) ? dir : null;
        }
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);
}

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single }

    public struct Scene
    {
        internal Scene(string name) { this.name = name; }
        public string name { get; }
    }

    public static class SceneManager
    {
        internal static string pendingLoad;

        public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;

        // At the end of a frame: everything not kept by DontDestroyOnLoad goes, then the scene is announced.
        internal static void FinishPendingLoad()
        {
            if (pendingLoad == null) return;
            string name = pendingLoad;
            pendingLoad = null;
            foreach (GameObject go in World.objects.ToArray())
                if (!go.destroyed && go.transform.parent == null && !go.keepOnLoad) Object.DestroyImmediate(go);
            Time.LevelLoaded();
            Application.loadedLevelName = name;
            if (sceneLoaded == null) return;
            foreach (UnityAction<Scene, LoadSceneMode> handler in sceneLoaded.GetInvocationList())
            {
                try { handler(new Scene(name), LoadSceneMode.Single); }
                catch (Exception e) { World.LogException(e); }
            }
        }
    }
}

namespace UnityEngine.Analytics
{
    public enum AnalyticsResult { Ok }

    public static class Analytics
    {
        /// <summary>
        /// Only prints the event and always returns Ok; the engine sends it to the analytics
        /// service and can return other results.
        /// </summary>
        public static AnalyticsResult CustomEvent(string customEventName, IDictionary<string, object> eventData)
        {
            string data = eventData == null ? "" : string.Join(", ", eventData.Select(p => p.Key + "=" + p.Value));
            Console.Out.WriteLine("Analytics.CustomEvent " + customEventName + " {" + data + "}");
            return AnalyticsResult.Ok;
        }
    }
}

namespace UnityEngine.SocialPlatforms
{
    // Sign-in services are not rebuilt: the local user is never authenticated.
    public interface ILocalUser
    {
        bool authenticated { get; }
    }
}
