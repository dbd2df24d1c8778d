// Stand-in for the game engine's player loop and scene loading (UnityEngine), with the engine's
// Application, Time, Screen, Input and Social. Host is not engine API: it is what a program that
// plays the scripts calls to register scene builders, make prefabs, run frames and reset.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Host
    {
        internal static List<Transform> roots = new List<Transform>();
        internal static List<Object> destroying = new List<Object>();
        internal static string levelToLoad;
        static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static bool building;

        // True once the game has called Application.Quit.
        public static bool quit { get; internal set; }

        // The builder creates the scene's objects; their Awake and OnEnable run once it is done.
        public static void RegisterScene(string name, Action build)
        {
            scenes[name] = build;
        }

        // Keeps the object outside every scene: it gets no messages and is not found, and
        // Instantiate copies it into the scene.
        public static GameObject MakePrefab(GameObject prefab)
        {
            roots.Remove(prefab.transform);
            return prefab;
        }

        // One frame: Start for new components (those that a Start creates too), the host's input,
        // Update, LateUpdate, destroys and a pending level load.
        public static void Frame(Action input = null)
        {
            Time.time += Time.deltaTime;
            Time.unscaledTime += Time.step;
            Component[] starting;
            while ((starting = Components().Where(c => !c.started).ToArray()).Length > 0)
            {
                foreach (Component component in starting)
                {
                    component.started = true;
                    component.Send("Start");
                }
            }
            if (input != null)
                input();
            foreach (string message in new[] { "Update", "LateUpdate" })
                foreach (Component component in Components().Where(c => c.started))
                    if (component.gameObject.activeInHierarchy)
                        component.Send(message);
            DestroyPending();
            if (levelToLoad != null)
                Load();
        }

        public static void Run(float seconds)
        {
            for (int i = (int)Math.Round(seconds / Time.step); i > 0; i--)
                Frame();
        }

        // Destroys every object, kept ones too, for a new launch; PlayerPrefs stay.
        public static void Reset()
        {
            foreach (Transform root in roots.ToArray())
                DestroyNow(root.gameObject);
            destroying.Clear();
            levelToLoad = null;
            quit = false;
            Time.time = 0;
            Time.timeScale = 1;
            AudioListener.volume = 1;
            Screen.width = 1280;
            Screen.height = 720;
            Input.acceleration = Vector3.zero;
        }

        static void Load()
        {
            string level = levelToLoad;
            levelToLoad = null;
            foreach (Transform root in roots.ToArray())
                if (!root.gameObject.kept)
                    DestroyNow(root.gameObject);
            Application.loadedLevelName = level;
            building = true;
            scenes[level]();
            building = false;
            foreach (Transform root in roots.ToArray())
                Activate(root.gameObject);
            DestroyPending();
        }

        // Awake and OnEnable the first time an object is active in the hierarchy, OnEnable and
        // OnDisable when that changes later; the same for its children.
        internal static void Activate(GameObject obj)
        {
            if (building)
                return;
            bool active = obj.activeInHierarchy;
            foreach (Component component in obj.components.ToArray())
            {
                if (active && !component.awoken)
                {
                    component.awoken = true;
                    component.Send("Awake");
                }
                if (active != component.enabledNow)
                {
                    component.enabledNow = active;
                    component.Send(active ? "OnEnable" : "OnDisable");
                }
            }
            foreach (Transform child in obj.transform.children.ToArray())
                Activate(child.gameObject);
        }

        static void DestroyPending()
        {
            Object[] pending = destroying.ToArray();
            destroying.Clear();
            foreach (Object obj in pending)
                DestroyNow((GameObject)obj);
        }

        static void DestroyNow(GameObject obj)
        {
            if (obj.destroyed)
                return;
            obj.active = false;
            Activate(obj);
            (obj.transform.parent == null ? roots : obj.transform.parent.children).Remove(obj.transform);
            MarkDestroyed(obj);
        }

        static void MarkDestroyed(GameObject obj)
        {
            obj.destroyed = obj.transform.destroyed = true;
            foreach (Component component in obj.components)
                component.destroyed = true;
            foreach (Transform child in obj.transform.children)
                MarkDestroyed(child.gameObject);
        }

        // The active objects of the scene, parents before their children.
        internal static IEnumerable<GameObject> Objects()
        {
            var found = new List<GameObject>();
            foreach (Transform root in roots)
                Collect(root, found);
            return found;
        }

        static void Collect(Transform transform, List<GameObject> found)
        {
            if (!transform.gameObject.activeSelf)
                return;
            found.Add(transform.gameObject);
            foreach (Transform child in transform.children)
                Collect(child, found);
        }

        internal static IEnumerable<Component> Components()
        {
            return Objects().SelectMany(obj => obj.components).ToList();
        }
    }

    public static class Application
    {
        public static string loadedLevelName { get; internal set; }

        // Takes effect at the end of the frame.
        public static void LoadLevel(string name)
        {
            Host.levelToLoad = name;
        }

        public static void OpenURL(string url)
        {
            Console.WriteLine("open URL: " + url);
        }

        public static void Quit()
        {
            PlayerPrefs.Save();
            Host.quit = true;
        }
    }

    // Frames have a fixed step of 0.02 s.
    public static class Time
    {
        internal const float step = 0.02f;
        internal static float unscaledTime;

        public static float timeScale = 1;

        public static float time { get; internal set; }

        public static float deltaTime
        {
            get { return step * timeScale; }
        }
    }

    public static class Screen
    {
        public static int width = 1280, height = 720;
        public static int sleepTimeout;
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public static class Input
    {
        // The device's tilt, set by the host.
        public static Vector3 acceleration;
    }

    // Leaderboard stand-in: keeps the best score of each board.
    public static class Social
    {
        static Dictionary<string, long> best = new Dictionary<string, long>();

        public static void ReportScore(long score, string board, Action<bool> done)
        {
            long old;
            if (!best.TryGetValue(board, out old) || score > old)
                best[board] = score;
            Console.WriteLine("leaderboard " + board + ": reported " + score + ", best " + best[board]);
            done(true);
        }
    }
}
