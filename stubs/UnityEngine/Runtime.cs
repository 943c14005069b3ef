// Stand-in for Unity's runtime services that the game's scripts call: Time, Random, Screen,
// SleepTimeout, Application, Debug and PlayerPrefs (kept in a plain text file whose path the host sets).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale = 1f;
        /// <summary>
        /// Always the fixed step, with timeScale ignored, unlike Unity, where deltaTime is scaled
        /// by timeScale.
        /// </summary>
        public static float deltaTime => Engine.FixedStep;
        public static float time => (float)Engine.now;
    }

    public static class Random
    {
        static System.Random dice = new System.Random();

        public static void InitState(int seed) => dice = new System.Random(seed);

        // The int form leaves out its upper bound; the float form may reach it.
        public static int RandomRange(int min, int max) => max <= min ? min : dice.Next(min, max);
        public static float RandomRange(float min, float max) => min + (float)dice.NextDouble() * (max - min);
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public static class Screen
    {
        public static int width, height, sleepTimeout;
        public static bool fullScreen;

        /// <summary>
        /// Width and height change at once in this stub, while Unity applies a new resolution only
        /// when the current frame ends.
        /// </summary>
        public static void SetResolution(int width, int height, bool fullscreen)
        {
            Screen.width = width;
            Screen.height = height;
            fullScreen = fullscreen;
        }
    }

    public static class Application
    {
        public static void Quit()
        {
            PlayerPrefs.Save();
            Engine.HasQuit = true;
        }

        public static void LoadLevel(int index) => Engine.Load(index);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class PlayerPrefs
    {
        static string path = "playerprefs.txt";
        static Dictionary<string, string> values;

        // Host: the file; it is read when a value is first asked for.
        public static string Path
        {
            get => path;
            set
            {
                path = value;
                values = null;
            }
        }

        static Dictionary<string, string> Values => values ??= File.Exists(path)
            ? File.ReadAllLines(path).Select(line => line.Split('\t')).ToDictionary(pair => pair[0], pair => pair[1])
            : new Dictionary<string, string>();

        public static int GetInt(string key) => Values.TryGetValue(key, out string v) && int.TryParse(v, out int i) ? i : 0;
        public static float GetFloat(string key) => Values.TryGetValue(key, out string v) && float.TryParse(v, NumberStyles.Float, CultureInfo.InvariantCulture, out float f) ? f : 0f;
        public static void SetInt(string key, int value) => Values[key] = value.ToString(CultureInfo.InvariantCulture);
        public static void SetFloat(string key, float value) => Values[key] = value.ToString("R", CultureInfo.InvariantCulture);

        public static void Save() => File.WriteAllLines(path, Values.Select(pair => pair.Key + "\t" + pair.Value));
    }
}
