using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Plays the start's scenes as a user would: launches, taps and frames, with what the game prints.
public static class Play
{
    public static readonly string PrefsFile = Path.Combine(Path.GetTempPath(), "cargame-test-prefs.txt");
    public static StringWriter output;

    // Loads the level on a new launch, PlayerPrefs kept; its objects have had Awake, not Start.
    public static void Load(string level)
    {
        Environment.SetEnvironmentVariable("PLAYERPREFS", PrefsFile);
        Console.SetOut(output = new StringWriter());
        Host.Reset();
        Scenes.Register();
        Application.LoadLevel(level);
        Host.Frame();
    }

    public static void Launch(string level = "menu")
    {
        Load(level);
        Host.Frame();
    }

    // From the open shop into the game with the simple controls.
    public static void StartGame()
    {
        Tap("Play");
        Tap("Simple");
        Host.Frame();
    }

    public static void Tap(string name, string message = "OnClick", object value = null)
    {
        Host.Frame(() => Find(name).SendMessage(message, value));
    }

    public static GameObject Find(string name)
    {
        GameObject found = GameObject.Find(name);
        Assert.True(found, name + " is not shown");
        return found;
    }

    public static T Get<T>(string name) where T : Component
    {
        return Find(name).GetComponent<T>();
    }

    public static bool Shown(string name)
    {
        return GameObject.Find(name);
    }

    public static string Text(string name)
    {
        return Get<UILabel>(name).text;
    }

    public static string[] Printed(string prefix)
    {
        return output.ToString().Split('\n').Where(line => line.StartsWith(prefix)).Select(line => line.Substring(prefix.Length).Trim()).ToArray();
    }
}
