// The host: does the Unity engine's part for the game's scripts. It loads MainMenu, then reads one
// command a line from standard input (see README.md); every command but show, objects and prefs
// runs one frame of 1/60 s after it acts.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    /// <summary>Trigger contacts between enter and exit: (trigger, other).</summary>
    static readonly List<(GameObject, GameObject)> contacts = new();

    static Program()
    {
        // The order sets the indices that Application.loadedLevel and LoadLevel(int) use: MainMenu
        // is 0, LevelSelection 1 and Loading 2, then "Level 1" at 3 through "Level 9" at 11.
        SceneManager.buildList = new[] { "MainMenu", "LevelSelection", "Loading" }
            .Concat(Enumerable.Range(1, 9).Select(n => "Level " + n)).ToArray();
        // The engine calls this with the scene's name after clearing the old scene's objects, so
        // every name in the build list must be one that Scenes.Build can make.
        SceneManager.builder = Scenes.Build;
    }

    public static void Main()
    {
        // Load only queues MainMenu. The first frame in Step finds no objects and then loads the
        // scene. The loop in Step then gives the scene a frame in which Awake, Start, Update and
        // OnGUI all run.
        Load("MainMenu");
        string line;
        // The loop ends when a script calls Application.Quit during a frame, or when standard
        // input runs out. The check comes before each read, so no line after the quitting command
        // is read.
        while (!Engine.QuitRequested && (line = Console.ReadLine()) != null)
            Run(line);
    }

    /// <summary>Loads the scene and runs its first frame.</summary>
    public static void Load(string scene)
    {
        Application.LoadLevel(scene);
        Step();
    }

    /// <summary>
    /// One frame: trigger contacts stay (physics runs only while time runs), then the frame. A scene
    /// that the frame loads gets its first frame too, as on screen before the next input.
    /// </summary>
    static void Step()
    {
        do
        {
            // Pairs whose objects were destroyed, or cleared by a scene load, are dropped before
            // stay is sent, so no message goes to an object that is gone.
            contacts.RemoveAll(c => !Engine.Objects.Contains(c.Item1) || !Engine.Objects.Contains(c.Item2));
            if (Time.timeScale > 0)
                foreach (var (a, b) in contacts.ToList())
                    if (a.activeSelf && b.activeSelf) Touching(a, b, "OnTriggerStay");
        } while (Engine.Frame(1 / 60f));
    }

    static void Touching(GameObject a, GameObject b, string message)
    {
        // Each side gets the other's collider. An object without one makes ColliderOf throw
        // ArgumentException, which Run prints as its bare message.
        Engine.Send(a, message, ColliderOf(b));
        Engine.Send(b, message, ColliderOf(a));
    }

    static Collider ColliderOf(GameObject obj) =>
        obj.GetComponent<Collider>() ?? throw new ArgumentException(obj.name + " has no collider");

    /// <summary>
    /// InvariantCulture makes "0.5" parse the same on any locale, and "0,5" fails with a
    /// FormatException that Run prints as its message.
    /// </summary>
    static float Number(string text) => float.Parse(text, CultureInfo.InvariantCulture);

    /// <summary>Runs one command; an unknown command, an unknown object or a script's fault prints one line.</summary>
    public static void Run(string line)
    {
        try
        {
            Execute(line);
        }
        catch (Exception e)
        {
            // The host's own parse and lookup faults print just their message. Anything else, such
            // as IndexOutOfRangeException for a command missing a word, also names its type and
            // the method that threw. Engine.Call rethrows a script's fault unwrapped, so that
            // method is the script's.
            Console.WriteLine(e is ArgumentException or FormatException
                ? e.Message : e.GetType().Name + ": " + e.Message + " (in " + e.TargetSite?.DeclaringType?.Name + "." + e.TargetSite?.Name + ")");
        }
    }

    public static void Execute(string line)
    {
        var w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // A blank or spaces-only line does nothing and runs no frame.
        if (w.Length == 0) return;
        switch (w[0])
        {
            // show, objects and prefs return before Step, so they inspect state without advancing
            // time.
            case "show": Show(Engine.Find(w[1])); return;
            case "objects": Console.WriteLine(string.Join(" ", Engine.Objects.Where(o => o.activeSelf))); return;
            case "prefs":
                foreach (var p in PlayerPrefs.All.OrderBy(p => p.Key))
                    Console.WriteLine(p.Key + " = " + (p.Value is string ? "\"" + p.Value + "\"" : p.Value));
                return;
            // The loop runs N-1 steps and Execute runs the last one: "frames 3" gives 3 frames,
            // while "frames 0" or "frames 1" gives one.
            case "frames": for (int i = int.Parse(w[1]); i > 1; i--) Step(); break;
            case "select": EventSystem.current.currentSelectedGameObject = Engine.Find(w[1]); break;
            case "send":
                if (!Engine.Send(Engine.Find(w[1]), w[2], w.Skip(3).ToArray()))
                    Console.WriteLine(w[1] + " has no method " + w[2]);
                break;
            // Engine.Frame clears the keys at its end, so GetKeyDown sees the key only in the
            // frame that follows. Enum.Parse accepts "Escape" or "27".
            case "key": Input.keys.Add(Enum.Parse<KeyCode>(w[1])); break;
            case "touch":
                // This replaces all touches with one, and the end of the frame clears it again.
                Input.touches = new[] { new Touch { fingerId = int.Parse(w[1]), position = new Vector2(Number(w[2]), Number(w[3])), phase = Enum.Parse<TouchPhase>(w[4]) } };
                break;
            case "set":
                var control = Engine.Find(w[1]);
                // A slider is checked first, so an object with both a slider and a toggle is set
                // as a slider. bool.Parse accepts "true" or "True".
                if (control.GetComponent<Slider>() is Slider slider) slider.value = Number(w[2]);
                else if (control.GetComponent<Toggle>() is Toggle toggle) toggle.isOn = bool.Parse(w[2]);
                else Console.WriteLine(w[1] + " is no slider or toggle");
                break;
            case "enter":
            case "exit":
                // Both objects are looked up before contacts change, so an unknown name leaves the
                // list as it was.
                var pair = (Engine.Find(w[1]), Engine.Find(w[2]));
                // Add does not check for duplicates: entering twice lists the pair twice, and stay
                // is sent twice each frame until two exits. Remove drops one equal pair, and an
                // exit for a pair never entered still sends OnTriggerExit.
                if (w[0] == "enter") contacts.Add(pair);
                else contacts.Remove(pair);
                // The Step at the end sends OnTriggerStay before its frame, so an enter command
                // gives Enter and then Stay at once.
                Touching(pair.Item1, pair.Item2, w[0] == "enter" ? "OnTriggerEnter" : "OnTriggerExit");
                break;
            case "hit":
                // The second object is looked up only so that an unknown name fails; it is not
                // passed in the Collision.
                Engine.Find(w[2]);
                var normal = new Vector3(Number(w[3]), Number(w[4]), Number(w[5]));
                Engine.Send(Engine.Find(w[1]), "OnCollisionEnter", new Collision { contacts = new[] { new ContactPoint { normal = normal } } });
                break;
            case "hide": Engine.Send(Engine.Find(w[1]), "OnBecameInvisible"); break;
            default: Console.WriteLine("unknown command: " + w[0]); return;
        }
        Step();
    }

    /// <summary>Prints the object's state: active, position, rotation and what its components hold.</summary>
    static void Show(GameObject obj)
    {
        var parts = new List<object> { obj.name, obj.activeSelf ? "active" : "inactive", "position " + obj.transform.position, "rotation " + obj.transform.rotation };
        foreach (var component in obj.components)
            parts.Add(component switch
            {
                Text text => "text \"" + text.text + "\"",
                Image image => "sprite " + image.sprite,
                Button button => "interactable " + button.interactable,
                Slider slider => "value " + slider.value.ToString(CultureInfo.InvariantCulture),
                Toggle toggle => "on " + toggle.isOn,
                Renderer renderer => Describe(renderer.material),
                Projector projector => Describe(projector.material),
                AudioSource sound => Describe("sound", sound.clip, sound.isPlaying ? "playing" : "stopped"),
                Animation animation => "animation " + (animation.isPlaying ? "playing" : "stopped"),
                _ => null
            });
        // Components of types not listed above gave null and are left out.
        Console.WriteLine(string.Join(", ", parts.Where(p => p != null)));
    }

    /// <summary>
    /// Null parts are dropped by the params overload below.
    /// </summary>
    static string Describe(Material m) => Describe("material", m.mainTexture, m.color, m.shader, m.GetTexture("_ShadowTex"));

    static string Describe(params object[] parts) => string.Join(" ", parts.Where(p => p != null));
}
