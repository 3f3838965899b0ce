// Stand-in for Unity's runtime services (not Unity's code): Application, PlayerPrefs kept in a small
// text file, Input fed by the player, Time and Debug, with only the members that the scripts call,
// plus the few stand-in-only members the player and the tests use (marked below).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Application
    {
        public static int loadedLevel;
        internal static int pending = -1;
        public static bool quit;   // stand-in only: set by Quit; the player stops

        public static void LoadLevel(int index)
        {
            pending = index;
        }

        public static void OpenURL(string url)
        {
            Console.WriteLine("Opened " + url);
        }

        public static void Quit()
        {
            Console.WriteLine("Application quit");
            quit = true;
        }
    }

    public static class PlayerPrefs
    {
        public static string file;   // stand-in only: where the prefs are kept; null keeps them in memory
        static Dictionary<string, int> values;

        static Dictionary<string, int> Values
        {
            get
            {
                if (values == null)
                {
                    values = new Dictionary<string, int>();
                    if (file != null && File.Exists(file))
                        foreach (string[] pair in File.ReadAllLines(file).Select(l => l.Split('\t')))
                            values[pair[0]] = int.Parse(pair[1]);
                }
                return values;
            }
        }

        public static int GetInt(string key, int defaultValue)
        {
            return Values.TryGetValue(key, out int value) ? value : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            Values[key] = value;
            if (file != null)
                File.WriteAllLines(file, values.Select(p => p.Key + "\t" + p.Value));
        }
    }

    public enum KeyCode
    {
        Escape, F, P, R, LeftArrow, RightArrow
    }

    public static class Input
    {
        public static Vector3 acceleration;
        static HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();

        public static bool GetKey(KeyCode key) { return held.Contains(key); }
        public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
        public static bool GetKeyUp(KeyCode key) { return up.Contains(key); }

        // stand-in only: the player's key presses, seen by the next frame
        public static void Press(KeyCode key)
        {
            held.Add(key);
            down.Add(key);
        }

        public static void Release(KeyCode key)
        {
            held.Remove(key);
            up.Add(key);
        }

        internal static void EndFrame()
        {
            down.Clear();
            up.Clear();
        }
    }

    public static class Time
    {
        public static float timeScale = 1, deltaTime;
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }
}
