// The start: does the engine's part for the scripts in src/, on the plain stand-in in stubs/UnityEngine.
// It makes the prefabs, builds the three scenes in code from blank placeholders, runs frames and takes
// typed commands, one a line, until the input ends.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    /// <summary>
    /// The fixed seconds handed to each frame as Time.deltaTime, so 200 frames make 4 seconds.
    /// </summary>
    const float FrameTime = 0.02f;
    /// <summary>
    /// These are built in Start outside any scene, so they never appear in Engine.objects and a
    /// scene load never destroys them; Ray&lt;T&gt; hands them to fields of the same name.
    /// </summary>
    static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();

    public static void Main()
    {
        Start();
        // Input ends when ReadLine gives null, and each line is one command.
        for (string line; (line = Console.ReadLine()) != null;)
            Run(line);
    }

    // Makes the prefabs outside any scene, registers the scenes in build order and opens the options.
    public static void Start()
    {
        // Clears objects and scenes left by an earlier run; the tests call Start before each case,
        // so this must come first.
        Engine.Reset();
        foreach (string medium in new[] { "Air", "Glass", "Water", "Oil", "Ethanol", "SugarSolution", "SaltSolution", "Titanium" })
        {
            var prefab = new GameObject(medium);
            // Each prefab gets three child labels with a TextMesh; the tests read the third one's
            // text for the angles.
            for (int i = 1; i <= 3; i++)
                Make("Label" + i, prefab).AddComponent<TextMesh>();
            // The key is the name with a lower-case first letter plus Prefab, so Air gives
            // airPrefab and SugarSolution gives sugarSolutionPrefab.
            prefabs[char.ToLower(medium[0]) + medium.Substring(1) + "Prefab"] = prefab;
        }
        prefabs["reflectedRayPrefab"] = new GameObject("ReflectedRay");
        prefabs["dotPrefab"] = new GameObject("Dot");
        prefabs["linePrefab"] = new GameObject("Line");
        prefabs["linePrefab"].AddComponent<LineRenderer>();
        // Registration order is the build index, 0 to 2, which the index-based loads use.
        SceneManager.AddScene("OptionsScene", OptionsScene);
        SceneManager.AddScene("RefractionScene", RefractionScene);
        SceneManager.AddScene("RefractionTutorialScene", TutorialScene);
        SceneManager.LoadScene("OptionsScene");
        // A load only takes place at the start of a frame, so without this frame no scene would
        // exist before the first command.
        Engine.Frame(FrameTime);
    }

    static void OptionsScene()
    {
        MainCamera();
        var placeholder = new GameObject("Placeholder");
        OptionsScript options = new GameObject("Options").AddComponent<OptionsScript>();
        options.gameObject = placeholder;
        options.medium1DropDown = new GameObject("Medium1").AddComponent<Dropdown>();
        options.medium2DropDown = new GameObject("Medium2").AddComponent<Dropdown>();
        options.medium3DropDown = new GameObject("Medium3").AddComponent<Dropdown>();
        options.medium4DropDown = new GameObject("Medium4").AddComponent<Dropdown>();
        MakeButton("Start", options.OptionsSelected);
        MakeButton("Tutorial", options.tutorial);
    }

    static void RefractionScene()
    {
        RefractionScript script = Ray<RefractionScript>();
        var back = new GameObject("Back") { tag = "backBtn" };
        back.AddComponent<BackScript>().back_button = back.AddComponent<Button>();
        var reset = new GameObject("Reset");
        reset.AddComponent<ResetScript>().refresh_button = reset.AddComponent<Button>();
        // Both buttons are named OK, and press takes the first one active in the hierarchy; a
        // button under an inactive panel is not active, so only the open panel's OK answers.
        MakeButton("OK", script.removePopUp, script.ErrorPanel);
        MakeButton("OK", script.removePopUp, script.outOfBoundsPanel);
    }

    static void TutorialScene()
    {
        RefractionScript1 script = Ray<RefractionScript1>();
        script.tutorialButton = MakeButton("Next", script.tutorial);
        // Placed at world (3, 8); the drag test expects it at (5, 8) afterwards.
        Make("Draggable", null, 3, 8).AddComponent<TestDrag>();
    }

    static Camera MainCamera()
    {
        GameObject camera = Make("Main Camera", null, 10.5f, 3.5f, -10);
        camera.tag = "MainCamera";
        camera.AddComponent<CameraScript>();
        return camera.AddComponent<Camera>();
    }

    // "Ray" with its script, whose public fields are set as the editor would: the ray itself, the main
    // camera, a style for each GUIStyle, the prefabs, and for the rest a blank placeholder named after the
    // field (with its Text, for a Text field).
    static T Ray<T>() where T : MonoBehaviour, new()
    {
        Camera camera = MainCamera();
        var ray = new GameObject("Ray");
        T script = ray.AddComponent<T>();
        // GetFields returns public fields only; a public field of any type not matched below keeps
        // its default.
        foreach (FieldInfo field in typeof(T).GetFields())
        {
            // A placeholder is named after its field with a capital first letter, so errorPanel
            // gives ErrorPanel, the name the tests look up.
            string name = char.ToUpper(field.Name[0]) + field.Name.Substring(1);
            // The name check comes before the type checks, so the ray field gets this object
            // rather than a prefab or a placeholder.
            if (field.Name == "ray")
                field.SetValue(script, ray);
            else if (field.FieldType == typeof(Camera))
                field.SetValue(script, camera);
            else if (field.FieldType == typeof(GUIStyle))
                field.SetValue(script, new GUIStyle());
            else if (field.FieldType == typeof(Text))
                field.SetValue(script, new GameObject(name).AddComponent<Text>());
            else if (field.FieldType == typeof(GameObject))
                field.SetValue(script, prefabs.GetValueOrDefault(field.Name) ?? new GameObject(name));
        }
        return script;
    }

    static GameObject Make(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0)
    {
        var made = new GameObject(name);
        // A null parent leaves the object at the top level.
        made.transform.parent = parent?.transform;
        made.transform.position = new Vector3(x, y, z);
        return made;
    }

    static Button MakeButton(string name, Action onClick, GameObject parent = null)
    {
        Button button = Make(name, parent).AddComponent<Button>();
        button.onClick.AddListener(onClick);
        return button;
    }

    // Runs one typed command; every command but show runs at least one frame.
    public static void Run(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // Each word after the first is read as an invariant-culture float, with NaN for any that
        // fails, so select 2 x gives [2, NaN] and numbers is false.
        float[] n = words.Skip(1).Select(word => float.TryParse(word, NumberStyles.Float, CultureInfo.InvariantCulture, out float number) ? number : float.NaN).ToArray();
        bool numbers = !n.Any(float.IsNaN);
        switch (words.FirstOrDefault())
        {
            // The first argument stays text for the name, so select 2 1 sets the Medium2 dropdown
            // to 1; the cast cuts 1.7 to 1.
            case "select" when n.Length == 2 && numbers && n[1] >= 0 && n[1] <= 8:
                Active<Dropdown>("Medium" + words[1])?.value = (int)n[1];
                Frames(1);
                break;
            case "press" when words.Length == 2:
                // When nothing matches, Active prints a message and gives null; the frame runs
                // either way.
                Active<Button>(words[1])?.onClick.Invoke();
                Frames(1);
                break;
            case "click" when n.Length == 2 && numbers:
                // A press and a release, each in its own frame, so the engine sees the button go
                // down once and sends OnMouseDown to scripts under the point.
                Mouse(n[0], n[1], true);
                Mouse(n[0], n[1], false);
                break;
            case "drag" when n.Length == 4 && numbers:
                // The button goes down at the start and stays held while moving to the end, so
                // pressed scripts get OnMouseDrag; then it is released, three frames in all.
                Mouse(n[0], n[1], true);
                Mouse(n[2], n[3], true);
                Mouse(n[2], n[3], false);
                break;
            // The count is cut to an integer, so frames 2.5 runs 2 frames; counts below 1 are
            // refused.
            case "frames" when n.Length == 1 && numbers && n[0] >= 1:
                Frames((int)n[0]);
                break;
            // Only prints the state, and no frame runs.
            case "show" when words.Length == 1:
                Show();
                break;
            // An unknown word, a wrong argument count, a non-number or an out-of-range value all
            // land here.
            default:
                Console.WriteLine("Can't read: " + line);
                break;
        }
    }

    static T Active<T>(string name) where T : Component
    {
        // Takes the first object in creation order that has the name, is active in the hierarchy
        // and has a T; an object of that name without a T is passed over.
        T found = Engine.objects.Where(o => o.name == name && o.activeInHierarchy).Select(o => o.GetComponent<T>()).FirstOrDefault(c => c != null);
        if (found == null)
            Console.WriteLine($"No active {typeof(T).Name} named {name}");
        return found;
    }

    static void Mouse(float x, float y, bool held)
    {
        // The next frame's Input.Advance compares mouseHeld with the previous frame to detect the
        // press.
        Input.mousePosition = new Vector3(x, y, 0);
        Input.mouseHeld = held;
        Frames(1);
    }

    static void Frames(int count)
    {
        for (int i = 0; i < count; i++)
            Engine.Frame(FrameTime);
    }

    static void Show()
    {
        Console.WriteLine("Scene: " + SceneManager.activeSceneName);
        // The walk starts only at top-level objects, and each one brings its children.
        Console.Write(Describe(Engine.objects.Where(o => o.transform.parent == null), ""));
        // GUI.drawn holds what the last frame's OnGUI calls drew.
        foreach (var (kind, position, text) in GUI.drawn)
            Console.WriteLine($"{kind} ({F(position.x)}, {F(position.y)}, {F(position.width)}, {F(position.height)}) \"{text}\"");
    }

    // Each active object with its children under it; objects of one name and place are counted once.
    static string Describe(IEnumerable<GameObject> objects, string indent) =>
        string.Concat(objects.Where(o => o.activeSelf).Select(o => Describe(o, indent)).GroupBy(text => text)
            .Select(same => same.Count() == 1 ? same.Key : same.Key.Insert(same.Key.IndexOf(" ("), " x " + same.Count())));

    /// <summary>
    /// This text, subtree included, is the key the grouping compares; two equal texts "Line(Clone)
    /// (1, 2, 0)" become "Line(Clone) x 2 (1, 2, 0)", with the count inserted at the first " (".
    /// </summary>
    static string Describe(GameObject o, string indent)
    {
        Transform t = o.transform;
        string text = o.GetComponent<TextMesh>()?.text;
        Text shown = o.GetComponent<Text>();
        // Scale shows only when it is not (1, 1, 1); TextMesh line breaks become " / " so each
        // object stays on one line, and a Text reads shown or hidden by its enabled flag.
        return indent + o.name + " " + V(t.position)
            + (t.localScale.x == 1 && t.localScale.y == 1 && t.localScale.z == 1 ? "" : " scale " + V(t.localScale))
            + (string.IsNullOrEmpty(text) ? "" : " \"" + text.Replace("\n", " / ") + "\"")
            + (shown == null ? "" : shown.enabled ? " shown" : " hidden")
            + "\n" + Describe(t.children.Select(child => child.gameObject), indent + "  ");
    }

    static string V(Vector3 v) => $"({F(v.x)}, {F(v.y)}, {F(v.z)})";

    /// <summary>
    /// Up to three decimals, no trailing zeros and a dot in any culture, so 5.6554 gives 5.655 and
    /// 17 gives 17.
    /// </summary>
    static string F(float f) => f.ToString("0.###", CultureInfo.InvariantCulture);
}
