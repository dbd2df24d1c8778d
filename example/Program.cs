using System;
using System.Globalization;
using UnityEngine;

// The start: does the engine's part for the game. Loads "menu", then runs one frame for each typed
// command and prints the screen after it, until the input ends or the game quits.
public static class Program
{
    public static void Main(string[] args)
    {
        if (args.Length > 0)
        {
            string[] size = args[0].Split('x');
            Screen.width = int.Parse(size[0]);
            Screen.height = int.Parse(size[1]);
        }
        Scenes.Register();
        Application.LoadLevel("menu");
        Frame(null);
        PrintScreen();
        string line;
        while (!Host.quit && (line = Console.ReadLine()) != null)
        {
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0)
                continue;
            try
            {
                if (words[0] == "wait")
                    Host.Run(float.Parse(words[1], CultureInfo.InvariantCulture));
                else if (words[0] == "tilt")
                {
                    Input.acceleration = new Vector3(float.Parse(words[1], CultureInfo.InvariantCulture), 0, 0);
                    Frame(null);
                }
                else
                    Frame(() => Tap(words[0], words[1], words.Length > 2 ? words[2] : null));
            }
            catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException)
            {
                Console.WriteLine("commands: OBJECT MESSAGE [ARG], wait SECONDS, tilt X");
                continue;
            }
            PrintScreen();
        }
        PlayerPrefs.Save();
    }

    // A tap, a press or a call bound in the scene: the message goes to the active object of that name.
    static void Tap(string name, string message, string value)
    {
        GameObject target = GameObject.Find(name);
        if (target)
            target.SendMessage(message, value);
        else
            Console.WriteLine("no active object " + name);
    }

    // When the frame loads a scene, the new scene's first frame runs before the screen is shown.
    static void Frame(Action input)
    {
        string level = Application.loadedLevelName;
        Host.Frame(input);
        if (level != Application.loadedLevelName)
            Host.Frame();
    }

    static void PrintScreen()
    {
        Console.WriteLine("--- " + Application.loadedLevelName + " ---");
        foreach (Component part in UnityEngine.Object.FindObjectsOfType(typeof(Component)))
        {
            string name = part.gameObject.name;
            float angle = part.transform.localRotation.eulerAngles.z;
            if (part is UILabel)
                Console.WriteLine(name + ": " + ((UILabel)part).text);
            else if (part is UIButton)
                Console.WriteLine(("[" + name + "] " + ((UIButton)part).normalSprite).TrimEnd());
            else if (part is UIWidget)
                Console.WriteLine(name + ": alpha " + ((UIWidget)part).alpha.ToString("0.##", CultureInfo.InvariantCulture)
                    + (angle != 0 ? ", angle " + angle.ToString("0.#", CultureInfo.InvariantCulture) : ""));
            else if (part is CameraFollow2D)
                Console.WriteLine(name + " at " + part.transform.position);
        }
    }
}
