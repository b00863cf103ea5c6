// Stand-in for the game engine's services (not rebuilt here): time, saved preferences, the
// application's identity, the log, canvas groups and sound. Only what the game's scripts call.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        /// <summary>Every frame, and every physics step, is 0.02 s.</summary>
        public static float deltaTime
        {
            get { return EngineHost.FrameTime; }
        }

        public static float time { get; internal set; }
    }

    /// <summary>Kept in the plain text file PlayerPrefs.txt in the working directory, one "key TAB value" a line.</summary>
    public static class PlayerPrefs
    {
        const string FileName = "PlayerPrefs.txt";
        static Dictionary<string, string> values;

        static Dictionary<string, string> Values
        {
            get
            {
                if (values == null)
                {
                    values = new Dictionary<string, string>();
                    if (File.Exists(FileName))
                        foreach (string[] pair in File.ReadAllLines(FileName).Select(l => l.Split('\t')).Where(p => p.Length == 2))
                            values[pair[0]] = pair[1];
                }
                return values;
            }
        }

        public static string GetString(string key, string defaultValue = "")
        {
            return Values.TryGetValue(key, out string value) ? value : defaultValue;
        }

        public static void SetString(string key, string value)
        {
            Values[key] = value;
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            return int.TryParse(GetString(key), out int value) ? value : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            SetString(key, value.ToString());
        }

        public static bool HasKey(string key)
        {
            return Values.ContainsKey(key);
        }

        public static void DeleteAll()
        {
            Values.Clear();
        }

        public static void Save()
        {
            File.WriteAllLines(FileName, Values.Select(p => p.Key + "\t" + p.Value));
        }
    }

    public static class Application
    {
        public static string bundleIdentifier { get { return "com.Company.ProductName"; } }
        public static string companyName { get { return "DefaultCompany"; } }
        public static string version { get { return "1.0"; } }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }

        public static void LogWarning(object message)
        {
            Console.WriteLine("Warning: " + message);
        }

        public static void LogError(object message)
        {
            Console.WriteLine("Error: " + message);
        }
    }

    public class CanvasGroup : Behaviour
    {
        public float alpha = 1f;
        public bool interactable = true;
        public bool blocksRaycasts = true;
    }

    public class AudioClip : Object
    {
        /// <summary>A blank clip: it has a name and no sound.</summary>
        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
        {
            return new AudioClip { name = name };
        }
    }

    /// <summary>Stands in for the sound device: a played clip prints its name.</summary>
    public class AudioSource : Behaviour
    {
        public void PlayOneShot(AudioClip clip)
        {
            Console.WriteLine("(sound: " + clip.name + ")");
        }
    }
}
