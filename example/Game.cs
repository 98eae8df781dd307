/*
 * Runs the scripts as the engine would, one frame for each line read from standard input. The
 * constructor resets the shared static state (the scene list, Input and the spawn count), then
 * builds the tagged objects, prefabs and UI objects that the scripts look up. Each frame loads its
 * line into Input's static fields and calls Start once for each newly seen script. It then calls
 * Update on every script of the active objects, carries out the line's button presses and trigger
 * contacts, and prints the scene if the line asks for it.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Does the engine's part: builds the scene that the scripts expect, then runs one frame for each
/// typed line.
/// </summary>
public class Game
{
    /// <summary>
    /// Each name becomes a scene object tagged "Buttons", and press calls the public Buttons method
    /// of the same name, so every entry must name such a method.
    /// </summary>
    static readonly string[] buttonNames = { "loadPlatform", "loadCube", "loadSphere", "loadHazard", "loadSpawn", "deSelect", "keepObject" };

    /// <summary>
    /// HashSet.Add returns false for a script already present, which is how frame picks out the
    /// scripts that still need Start.
    /// </summary>
    HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();
    List<GameObject> buttons = new List<GameObject>();
    Buttons buttonScript;

    public static void Main()
    {
        Game game = new Game();
        string line;
        // An empty line still runs a frame, with no key held.
        while ((line = Console.ReadLine()) != null)
        {
            game.frame(line);
        }
    }

    public Game()
    {
        // A new start of the engine begins with the scripts' static state fresh.
        GameObject.scene.Clear();
        Savedata.numSpawns = 0;
        Input.keys.Clear();
        Input.mousePosition = Vector3.zero;

        GameObject camera = make("Main Camera", "MainCamera");
        camera.transform.position = new Vector3(0, 0, -10);
        camera.AddComponent<Camera>();
        camera.AddComponent<CameraScroll>();

        GameObject player = make("Player", "Player");
        player.AddComponent<Rigidbody>();
        player.AddComponent<Collider>();
        player.AddComponent<Player>();

        Savedata editor = make("Editor", "Untagged").AddComponent<Savedata>();
        editor.platform = prefab("Platform");
        editor.cube = prefab("Cube");
        editor.sphere = prefab("Sphere");
        editor.hazard = prefab("Hazard");
        // Clones get a fresh component of each kind the prefab has, so Hazards and Spawns are
        // added here for placed hazards and spawns to carry them.
        editor.hazard.AddComponent<Hazards>();
        editor.spawn = prefab("Spawn");
        editor.spawn.AddComponent<Spawns>();

        GameState state = make("GameState", "Untagged").AddComponent<GameState>();
        state.changeButton = make("switchStates", "Untagged");
        state.changeButton.AddComponent<Image>();
        state.changeButtonText = make("Mode Text", "Untagged");
        state.changeButtonText.AddComponent<Text>();
        make("Mode Label", "GameStateIndicator").AddComponent<Text>();

        buttonScript = make("Canvas", "Untagged").AddComponent<Buttons>();
        buttons.Add(state.changeButton);
        foreach (string name in buttonNames)
        {
            buttons.Add(make(name, "Buttons"));
        }
    }

    static GameObject make(string name, string tag)
    {
        GameObject made = new GameObject(name);
        made.tag = tag;
        return made;
    }

    /// <summary>
    /// A prefab is an asset, not a scene object.
    /// </summary>
    static GameObject prefab(string name)
    {
        GameObject made = make(name, "Untagged");
        made.AddComponent<Renderer>();
        made.AddComponent<Collider>();
        // Out of the scene list, the prefab is not found by name or tag, gets no Start or Update
        // and is not printed; only its clones are.
        GameObject.scene.Remove(made);
        return made;
    }

    /// <summary>
    /// Runs one frame for a line such as "right mousex -1" or "mouse 600 300 left show".
    /// </summary>
    public void frame(string line)
    {
        // Keywords read the words after them by advancing i: "mouse 600 300 left show" sets the
        // mouse to (600, 300, 0), holds "mouse 0" and asks for a print. Any other word is held as
        // a key name.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        HashSet<string> keys = new HashSet<string>();
        List<Action> after = new List<Action>();
        bool showAfter = false;
        // Axes last one frame, so a line without "wheel" reads 0, while the mouse position stays
        // where the last "mouse" put it.
        Input.axes.Clear();
        for (int i = 0; i < words.Length; i++)
        {
            string word = words[i];
            switch (word)
            {
                case "mouse":
                    Input.mousePosition = new Vector3(parse(words[++i]), parse(words[++i]), 0);
                    break;
                case "mousex":
                    Input.axes["Mouse X"] = parse(words[++i]);
                    break;
                case "wheel":
                    Input.axes["Mouse ScrollWheel"] = parse(words[++i]);
                    break;
                case "press":
                    string button = words[++i];
                    // Presses and touches wait until every script has run Update this frame.
                    after.Add(() => press(button));
                    break;
                case "touch":
                    string trigger = words[++i];
                    string other = words[++i];
                    after.Add(() => touch(trigger, other));
                    break;
                case "show":
                    showAfter = true;
                    break;
                case "left":
                    keys.Add("mouse 0");
                    break;
                case "right":
                    keys.Add("mouse 1");
                    break;
                default:
                    keys.Add(word);
                    break;
            }
        }
        // A key is down only on the first frame it is held: lines "d", "d" give GetKeyDown("d")
        // true then false, while "d", "", "d" give true both times.
        Input.keysDown = new HashSet<string>(keys.Except(Input.keys));
        Input.keys = keys;
        Time.deltaTime = 0.02f;

        // The list is a snapshot, so objects made or destroyed by scripts this frame don't disturb
        // the loops, and scripts on new objects first run on the next frame.
        List<MonoBehaviour> scripts = GameObject.scene.Where(o => o.activeSelf).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
        // Every new script's Start runs before any script's Update.
        foreach (MonoBehaviour script in scripts.Where(s => started.Add(s)))
        {
            call(script, "Start");
        }
        foreach (MonoBehaviour script in scripts)
        {
            call(script, "Update");
        }
        foreach (Action action in after)
        {
            action();
        }
        if (showAfter)
        {
            Console.Write(show());
        }
    }

    static float parse(string word)
    {
        // Invariant culture reads "0.5" the same on any system locale; a word that isn't a number
        // throws FormatException.
        return float.Parse(word, CultureInfo.InvariantCulture);
    }

    static void call(MonoBehaviour script, string method, params object[] args)
    {
        // Private methods are found too, as the engine calls Start, Update and OnTriggerEnter
        // whatever their access; a script without the method is skipped.
        script.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(script, args);
    }

    /// <summary>
    /// Clicks a UI button, which calls the Buttons method of its name; a hidden button can't be
    /// pressed.
    /// </summary>
    void press(string name)
    {
        // Only listed buttons that are active count, so a button that a script has hidden gets the
        // message below.
        if (buttons.Any(b => b.name == name && b.activeSelf))
        {
            typeof(Buttons).GetMethod(name).Invoke(buttonScript, null);
        }
        else
        {
            Console.WriteLine("No button " + name + " is shown.");
        }
    }

    /// <summary>
    /// Sends object other into the trigger of object trigger.
    /// </summary>
    static void touch(string trigger, string other)
    {
        Collider collider = GameObject.Find(other).GetComponent<Collider>();
        foreach (MonoBehaviour script in GameObject.Find(trigger).components.OfType<MonoBehaviour>())
        {
            // Every script on the trigger object gets the call, with the other object's collider
            // as its argument.
            call(script, "OnTriggerEnter", collider);
        }
    }

    /// <summary>
    /// Each scene object on a line: its transform and the state the scripts set on its parts.
    /// </summary>
    public string show()
    {
        StringBuilder text = new StringBuilder();
        foreach (GameObject o in GameObject.scene)
        {
            text.Append(o.name + " at " + vector(o.transform.position) + " turned " + vector(o.transform.eulerAngles) + " scaled " + vector(o.transform.localScale));
            if (!o.activeSelf)
            {
                text.Append(" hidden");
            }
            foreach (Component part in o.components)
            {
                // Cases are tried in order, so engine parts match their own case before the
                // MonoBehaviour one. A script prints each public primitive field it declares
                // itself, instance or static, as " name value", and other parts print nothing.
                text.Append(part switch
                {
                    Text label => " text \"" + label.text + "\" colour " + colour(label.color),
                    Image image => " colour " + colour(image.color),
                    Renderer renderer => " colour " + colour(renderer.material.color),
                    Rigidbody body => " velocity " + vector(body.velocity) + " gravity " + (body.useGravity ? "on" : "off"),
                    Camera camera => " size " + number(camera.orthographicSize),
                    MonoBehaviour script => string.Concat(script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static | BindingFlags.DeclaredOnly)
                        .Where(f => f.FieldType.IsPrimitive).Select(f => " " + f.Name + " " + f.GetValue(script))),
                    _ => "",
                });
            }
            text.AppendLine();
        }
        return text.ToString();
    }

    static string number(float value)
    {
        // At most three decimals and no trailing zeros: 0.5647713 prints as "0.565" and 5 as "5".
        return value.ToString("0.###", CultureInfo.InvariantCulture);
    }

    static string vector(Vector3 v)
    {
        return "(" + number(v.x) + ", " + number(v.y) + ", " + number(v.z) + ")";
    }

    static string colour(Color c)
    {
        return "(" + number(c.r) + ", " + number(c.g) + ", " + number(c.b) + ", " + number(c.a) + ")";
    }
}
