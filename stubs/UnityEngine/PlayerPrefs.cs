// Stand-in for the game engine's PlayerPrefs (UnityEngine): kept in memory, read at first use from the
// file that the environment variable PLAYERPREFS names (default playerprefs.txt in the working folder),
// written on Save().
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        static Dictionary<string, string> loaded;

        static string FilePath
        {
            get { return Environment.GetEnvironmentVariable("PLAYERPREFS") ?? "playerprefs.txt"; }
        }

        static Dictionary<string, string> Prefs
        {
            get
            {
                if (loaded == null)
                {
                    loaded = new Dictionary<string, string>();
                    if (File.Exists(FilePath))
                        foreach (string line in File.ReadAllLines(FilePath))
                            loaded[line.Substring(0, line.IndexOf('\t'))] = line.Substring(line.IndexOf('\t') + 1);
                }
                return loaded;
            }
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            string value;
            return Prefs.TryGetValue(key, out value) ? int.Parse(value) : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            Prefs[key] = value.ToString();
        }

        public static string GetString(string key, string defaultValue = "")
        {
            string value;
            return Prefs.TryGetValue(key, out value) ? value : defaultValue;
        }

        public static void SetString(string key, string value)
        {
            Prefs[key] = value;
        }

        /// <summary>
        /// Only this call writes the file; Unity also writes preferences to disk when the
        /// application quits, which this stub never does.
        /// </summary>
        public static void Save()
        {
            File.WriteAllLines(FilePath, Prefs.Select(pref => pref.Key + "\t" + pref.Value));
        }

        public static void DeleteAll()
        {
            Prefs.Clear();
        }
    }
}
