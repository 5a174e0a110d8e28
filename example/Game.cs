/*
 * Drives the scene from text commands. Start hands Scenes.Build to the engine, loads LogoScene and
 * settles it. Run parses one line and sends a click, swipe, key, method call or frame count to the
 * engine. Settle then runs frames until the scene is quiet, and Report lists its active texts.
 * Find and Path convert between slash paths and objects, and show prints the object tree with
 * positions, texts, sprites and slider values instead of settling.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The start's commands: the player's input to the engine stand-in, and what the scene shows.
/// </summary>
public static class Game
{
    /// <summary>
    /// Run returns this for an unknown command or for a known one that lacks its words, such as a
    /// bare "click" or "key".
    /// </summary>
    public const string Usage = "commands: click PATH | click X Y | call PATH METHOD [ARG] | swipe DX | key K | wait N | show [PATH]";

    public static void Start()
    {
        // The builder must be set before Load, because Load builds the named scene through it.
        Engine.SceneBuilder = Scenes.Build;
        Engine.Load("LogoScene");
        // Lets the logo's first frames run, so the first Report sees the scene at rest.
        Settle();
    }

    /// <summary>
    /// Runs frames until nothing has moved, appeared, gone or changed its text for ten frames. The
    /// quiet frames take real time, which the tiles' rest check counts in.
    /// </summary>
    public static void Settle()
    {
        int quiet = 0;
        // The 5000-frame cap ends the loop even if the scene never goes quiet. Otherwise it needs
        // ten quiet frames in a row, because any frame with a change sets the count back to zero.
        for (int i = 0; i < 5000 && quiet < 10; i++)
        {
            if (Engine.Frame()) quiet = 0;
            else
            {
                quiet++;
                // Only quiet frames sleep, so settling takes at least 10 × 20 ms = 200 ms of real
                // time.
                Thread.Sleep(20);
            }
        }
    }

    /// <summary>
    /// Runs one command, lets the frames settle and returns what the scene shows (or what show
    /// lists).
    /// </summary>
    public static string Run(string line)
    {
        // A null separator array splits on any whitespace and drops empty entries, so "  click
        // btnShop " gives two words.
        string[] words = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return Report();
        string command = words[0], arg = words.Length > 1 ? words[1] : null;
        switch (command)
        {
            // This guard must come before the path form. "click 1.5 -2" has three words and is
            // read as a screen point, while "click Gui/Canvas/btnShop" falls to the next case.
            // Lines of four or more words also reach the next case, which uses only the second
            // word.
            case "click" when words.Length == 3:
                // Number throws on text that is not a float in the invariant culture.
                Engine.Click(Engine.HitTest(new Vector2(Number(words[1]), Number(words[2]))));
                break;
            case "click" when arg != null:
                GameObject target = Find(arg);
                if (target == null) return "no object " + arg;
                Engine.Click(target);
                break;
            case "call" when words.Length >= 3:
                // A fourth word becomes the single argument, and any words after it are ignored.
                string error = Call(words[1], words[2], words.Length > 3 ? words[3] : null);
                if (error != null) return error;
                break;
            case "swipe" when arg != null:
                Engine.Swipe(Number(arg));
                break;
            case "key" when arg != null:
                // The name is matched without regard to case, so "key space" and "key Space" give
                // the same KeyCode. An unknown name makes Enum.Parse throw instead of returning
                // Usage.
                Engine.Key((KeyCode)Enum.Parse(typeof(KeyCode), arg, true));
                break;
            case "wait" when arg != null:
                // Runs exactly N frames without sleeping. Zero or a negative N runs none, and
                // Settle still follows.
                for (int i = int.Parse(arg); i > 0; i--) Engine.Frame();
                break;
            case "show":
                // Without a path every root is listed. A path that Find cannot resolve puts null
                // in the array, which the next line reports.
                GameObject[] shown = arg == null ? Engine.Roots.ToArray() : new[] { Find(arg) };
                if (shown.Contains(null)) return "no object " + arg;
                StringBuilder list = new StringBuilder();
                // show returns straight from here, so it neither settles the scene nor acts on it.
                foreach (GameObject go in shown) Show(go.transform, Path(go.transform), list);
                return list.ToString();
            default:
                return Usage;
        }
        // Every acting command ends by settling, so the report shows the scene at rest.
        Settle();
        return Report();
    }

    static float Number(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

    /// <summary>
    /// What a button wired in the scene does: the public method of a component on that object, in a
    /// frame of its own.
    /// </summary>
    static string Call(string path, string method, string arg)
    {
        GameObject target = Find(path);
        if (target == null) return "no object " + path;
        foreach (Component component in target.GetComponents<Component>())
        {
            // Picks the first component, in GetComponents order, with a public method of that
            // name. The method must take no parameters when no argument is given and exactly one
            // otherwise. Among overloads with that count, the first one reflection lists wins.
            MethodInfo m = component.GetType().GetMethods().FirstOrDefault(x => x.Name == method && x.GetParameters().Length == (arg == null ? 0 : 1));
            if (m == null) continue;
            // The argument text is converted to the parameter's type, so "call Gui/ButtonEvents
            // LevelStartClick 3" passes the int 3.
            object[] args = arg == null ? null : new[] { Convert(arg, m.GetParameters()[0].ParameterType) };
            // The call runs inside an engine frame, as a wired button's click would.
            Engine.Frame(() => m.Invoke(component, args));
            return null;
        }
        return "no method " + method + " on " + path;
    }

    static object Convert(string arg, Type type)
    {
        if (type.IsEnum) return Enum.Parse(type, arg, true);
        // The invariant culture makes "0.5" parse as one half whatever the machine's locale.
        return System.Convert.ChangeType(arg, type, CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// The object at a path of names from a root, such as Gui/Canvas/btnShop.
    /// </summary>
    public static GameObject Find(string path)
    {
        string[] names = path.Split('/');
        foreach (GameObject root in Engine.Roots)
        {
            // Only active roots are searched. If several roots share the first name, each is tried
            // in turn until one holds the whole path.
            if (root.name != names[0] || !root.activeSelf) continue;
            Transform t = root.transform;
            // Each further name is looked up one level below the previous object. A missing name
            // leaves t null and ends the walk.
            for (int i = 1; i < names.Length && t != null; i++) t = t.Find(names[i]);
            if (t != null) return t.gameObject;
        }
        return null;
    }

    /// <summary>
    /// Recurses up to the root, so a button under Gui's Canvas gives "Gui/Canvas/btnShop", the form
    /// Find accepts.
    /// </summary>
    static string Path(Transform t) { return t.parent == null ? t.name : Path(t.parent) + "/" + t.name; }

    static string Text(GameObject go)
    {
        Text text = go.GetComponents<Text>().FirstOrDefault();
        TextMesh mesh = go.GetComponents<TextMesh>().FirstOrDefault();
        // A UI Text wins over a TextMesh on the same object, and an object with neither gives
        // null.
        return text != null ? text.text : mesh != null ? mesh.text : null;
    }

    static void Show(Transform t, string path, StringBuilder list)
    {
        GameObject go = t.gameObject;
        // Inactive objects are still listed, marked " inactive" when they or any parent are
        // switched off.
        list.Append(path).Append(' ').Append(t.position).Append(go.activeInHierarchy ? "" : " inactive");
        string text = Text(go);
        if (!string.IsNullOrEmpty(text)) list.Append(" \"").Append(text).Append('"');
        SpriteRenderer renderer = go.GetComponents<SpriteRenderer>().FirstOrDefault();
        Image image = go.GetComponents<Image>().FirstOrDefault();
        // A SpriteRenderer's sprite is preferred over a UI Image's.
        Sprite sprite = renderer != null ? renderer.sprite : image != null ? image.sprite : null;
        if (sprite != null) list.Append(" sprite=").Append(sprite.name);
        Slider slider = go.GetComponents<Slider>().FirstOrDefault();
        if (slider != null) list.Append(" value=").Append(slider.value.ToString(CultureInfo.InvariantCulture));
        list.AppendLine();
        // Children are listed depth-first under their parent, and their paths are built by
        // appending names, so each matches what Path would give.
        for (int i = 0; i < t.childCount; i++) Show(t.GetChild(i), path + "/" + t.GetChild(i).name, list);
    }

    /// <summary>
    /// The scene's name and its active texts.
    /// </summary>
    public static string Report()
    {
        StringBuilder report = new StringBuilder("== " + Engine.SceneName + "\n");
        foreach (GameObject go in Engine.All())
        {
            string text = Text(go);
            // Only objects active in the hierarchy with non-empty text give a line, in the order
            // Engine.All yields them.
            if (go.activeInHierarchy && !string.IsNullOrEmpty(text)) report.Append(Path(go.transform)).Append(": ").Append(text).Append('\n');
        }
        return report.ToString();
    }
}
