// A plain stand-in for the Unity engine's player loop, scenes, input, screen and GUI, not the engine: only
// the members that the scripts in src/ call, and those the example calls to register and load scenes,
// run a frame and press the mouse.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        // The loaded scene's objects, those kept across loads among them, in the order they were made.
        public static readonly List<GameObject> objects = new List<GameObject>();
        internal static bool building;
        static List<MonoBehaviour> pressed = new List<MonoBehaviour>();

        // Destroys every object and forgets the scenes, the screen's size and the mouse.
        public static void Reset()
        {
            objects.Where(o => o.transform.parent == null).ToList().ForEach(Object.Destroy);
            SceneManager.scenes.Clear();
            SceneManager.loaded = SceneManager.pending = -1;
            Screen.width = 1050;
            Screen.height = 500;
            Input.mouseHeld = false;
            pressed.Clear();
        }

        // A pending load, Start where it has not run, the mouse's messages, then Update and OnGUI.
        public static void Frame(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            Input.Advance();
            if (SceneManager.pending >= 0)
                Load();
            List<MonoBehaviour> scripts = Scripts();
            foreach (MonoBehaviour script in scripts.Where(s => !s.started))
            {
                script.started = true;
                Send(script, "Start");
            }
            if (Input.GetMouseButtonDown(0) && Camera.main is Camera camera)
            {
                Vector3 mouse = camera.ScreenToWorldPoint(Input.mousePosition);
                pressed = scripts.Where(s => Math.Abs(mouse.x - s.transform.position.x) <= s.transform.localScale.x / 2
                    && Math.Abs(mouse.y - s.transform.position.y) <= s.transform.localScale.y / 2).ToList();
                pressed.ForEach(s => Send(s, "OnMouseDown"));
            }
            else if (Input.mouseHeld)
                pressed.ForEach(s => Send(s, "OnMouseDrag"));
            else
                pressed.Clear();
            scripts.ForEach(s => Send(s, "Update"));
            GUI.drawn.Clear();
            scripts.ForEach(s => Send(s, "OnGUI"));
        }

        // Destroys what DontDestroyOnLoad did not keep, builds the scene, then wakes its scripts.
        static void Load()
        {
            objects.Where(o => o.transform.parent == null && !o.kept).ToList().ForEach(Object.Destroy);
            SceneManager.loaded = SceneManager.pending;
            SceneManager.pending = -1;
            building = true;
            SceneManager.scenes[SceneManager.loaded].build();
            building = false;
            foreach (MonoBehaviour script in Scripts().Where(s => !s.awoken))
            {
                script.awoken = true;
                Send(script, "Awake");
            }
        }

        static List<MonoBehaviour> Scripts() =>
            objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).Where(s => s.enabled).ToList();

        // An exception is printed, as the engine's console does, and the frame goes on.
        static void Send(MonoBehaviour script, string message)
        {
            if (script.destroyed || !script.gameObject.activeInHierarchy)
                return;
            MethodInfo method = script.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            try
            {
                method?.Invoke(script, null);
            }
            catch (TargetInvocationException e)
            {
                Console.WriteLine($"{e.InnerException.GetType().Name}: {e.InnerException.Message} ({script.GetType().Name}.{message})");
            }
        }
    }

    public static class Time
    {
        public static float deltaTime;
    }

    public enum KeyCode
    {
        Mouse0,
    }

    public static class Input
    {
        public static Vector3 mousePosition;
        // Whether the left button is held, set by the example.
        public static bool mouseHeld;
        static bool wasHeld, wentDown;

        internal static void Advance()
        {
            wentDown = mouseHeld && !wasHeld;
            wasHeld = mouseHeld;
        }

        public static bool GetMouseButtonDown(int button) => button == 0 && wentDown;
        public static bool GetKeyDown(KeyCode key) => key == KeyCode.Mouse0 && wentDown;
    }

    public static class Screen
    {
        public static int width = 1050;
        public static int height = 500;
    }

    public class GUIStyle
    {
    }

    // What the last frame drew is kept in drawn.
    public static class GUI
    {
        public static bool enabled = true;
        public static readonly List<(string kind, Rect position, string text)> drawn = new List<(string, Rect, string)>();

        public static void Box(Rect position, string text, GUIStyle style) => drawn.Add(("Box", position, text));
        public static void Label(Rect position, string text, GUIStyle style) => drawn.Add(("Label", position, text));
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Application
    {
        [Obsolete("Use SceneManager.LoadScene")]
        public static void LoadLevel(int index) => SceneManager.pending = index;

        [Obsolete("Use SceneManager to determine what scenes have been loaded")]
        public static int loadedLevel => SceneManager.loaded;
    }
}

namespace UnityEngine.SceneManagement
{
    // Scenes by name in build order; a load asked for takes place before the next frame.
    public static class SceneManager
    {
        internal static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();
        internal static int loaded = -1, pending = -1;

        public static string activeSceneName => loaded < 0 ? null : scenes[loaded].name;

        public static void AddScene(string name, Action build) => scenes.Add((name, build));

        public static void LoadScene(string sceneName) => pending = scenes.FindIndex(scene => scene.name == sceneName);
    }
}
