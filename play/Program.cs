// The start: the host's part of the engine. It builds the scenes in code (Scenes.cs), reads commands
// from standard input, one a line, feeds the game the input, contacts and animation events they
// name, and runs one frame after each command but show and wait.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Program
{
    static bool quit;

    /// <summary>
    /// Runs before Main or Start, so the scenes are registered even when a caller uses Start
    /// directly. Quitting ends both the read loop and any wait.
    /// </summary>
    static Program()
    {
        Scenes.Register();
        Application.quitting += () => quit = true;
    }

    public static void Main(string[] args)
    {
        string scene = args.Length > 0 ? args[0] : "map1";
        if (!Engine.scenes.ContainsKey(scene))
        {
            Console.WriteLine("no scene " + scene);
            return;
        }
        Start(scene);
        string line;
        // Reading stops at the end of input, where ReadLine gives null, or once the game quits.
        while (!quit && (line = Console.ReadLine()) != null)
            Command(line);
    }

    public static void Start(string scene)
    {
        // Cleared so that Start can run again after an earlier quit.
        quit = false;
        Engine.Load(scene);
        Engine.Step();
    }

    public static void Command(string line)
    {
        // A run of spaces counts as one separator. A blank line is ignored and runs no frame.
        string[] word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (word.Length == 0)
            return;
        try
        {
            Run(word);
        }
        catch (IndexOutOfRangeException)
        {
            // A command with too few words fails on word[n] inside Run and lands here. For
            // example, "touch 3" fails on word[2].
            Console.WriteLine("missing argument for " + word[0]);
        }
        catch (Exception e)
        {
            // Any other failure, such as a number that float.Parse rejects, is printed and the
            // loop goes on.
            Console.WriteLine("error: " + e.Message);
        }
    }

    static void Run(string[] word)
    {
        string verb = word[0];
        GameObject target = null;
        // Only these three verbs need an object. Find prefers an active object of that name.
        if ((verb == "click" || verb == "send" || verb == "show") && (target = GameObject.Find(word[1])) == null)
        {
            Console.WriteLine("no object " + word[1]);
            return;
        }
        // show also reports inactive objects, but click and send refuse them. An inactive parent
        // makes its children count as inactive too.
        if ((verb == "click" || verb == "send") && !target.activeInHierarchy)
        {
            Console.WriteLine(word[1] + " is inactive");
            return;
        }
        // Read only by down and up, where TryParse overwrites it. KeyCode names are matched
        // case-sensitively.
        KeyCode key = KeyCode.A;
        if ((verb == "down" || verb == "up") && !Enum.TryParse(word[1], out key))
        {
            Console.WriteLine("no key " + word[1]);
            return;
        }
        switch (verb)
        {
            case "load":
                if (!Engine.scenes.ContainsKey(word[1]))
                {
                    Console.WriteLine("no scene " + word[1]);
                    return;
                }
                Application.LoadLevel(word[1]);
                break;
            case "down":
                Input.PressKey(key);
                break;
            case "up":
                Input.ReleaseKey(key);
                break;
            case "touch":
                Input.HoldFinger(new Vector2(Number(word[1]), Number(word[2])));
                break;
            case "untouch":
                Input.HoldFinger(null);
                break;
            case "click":
                Engine.Send(target, "OnMouseDown");
                break;
            case "send":
                if (!Engine.Send(target, word[2], Contact(word)))
                    Console.WriteLine(word[1] + " has no " + word[2]);
                break;
            case "wait":
                // Seconds at 60 frames each, rounded: "wait 0.5" runs 30 frames and "wait 0.001"
                // runs none. This case returns rather than breaks, so no extra frame follows.
                for (int frames = (int)Math.Round(Number(word[1]) * 60); frames > 0 && !quit; frames--)
                    Engine.Step();
                return;
            case "show":
                Show(target);
                // Only prints; no frame runs.
                return;
            default:
                Console.WriteLine("unknown command " + verb);
                return;
        }
        // Every other accepted command advances the game by exactly one frame.
        Engine.Step();
    }

    static float Number(string text)
    {
        // The decimal point is always '.', whatever the machine's culture.
        return float.Parse(text, CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// What a contact message carries: the collider, or the collision, of an object with the tag
    /// that the command names.
    /// </summary>
    static object Contact(string[] word)
    {
        // Other messages get no argument. For example, "send Player OnTriggerEnter2D enemy" passes
        // the BoxCollider2D of a new object named and tagged enemy.
        if (!word[2].Contains("Trigger") && !word[2].Contains("Collision"))
            return null;
        GameObject other = new GameObject(word[3]) { tag = word[3] };
        Engine.Prefab(other);
        Collider2D collider = other.AddComponent<BoxCollider2D>();
        // Collision names get a Collision2D pointing at the new object; trigger names get the
        // collider itself.
        return word[2].Contains("Collision") ? new Collision2D { gameObject = other } : (object)collider;
    }

    static void Show(GameObject target)
    {
        Transform t = target.transform;
        // Angles come back in the range 0 to 360, so one just below zero rounds to "360". It is
        // shown as 0.
        Console.WriteLine(target.name + " active=" + target.activeSelf + " pos=" + Format(t.position) + " rot=" + Format(t.eulerAngles).Replace("360", "0")
            + " scale=" + Format(t.localScale) + " tag=" + target.tag + " layer=" + target.layer);
        // Skips the Transform, which is always the first component and whose pose is printed on
        // the line above.
        foreach (Component part in target.GetComponents<Component>().Skip(1))
        {
            string line = "  " + part.GetType().Name;
            if (part is Behaviour)
                line += " enabled=" + ((Behaviour)part).enabled;
            // Climbs from the concrete type up to the engine base types, so fields of the script's
            // own base classes show too. DeclaredOnly lists each field once.
            for (Type type = part.GetType(); type != typeof(MonoBehaviour) && type != typeof(Behaviour) && type != typeof(Component); type = type.BaseType)
                foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (!field.Name.StartsWith("<"))
                        line += " " + field.Name + "=" + Format(field.GetValue(part));
            Console.WriteLine(line);
        }
    }

    static string Format(object value)
    {
        if (value == null)
            return "null";
        if (value is float || value is double)
            return (Math.Round(Convert.ToDouble(value), 2) + 0.0).ToString("0.##", CultureInfo.InvariantCulture);
        if (value is Vector3)
        {
            Vector3 v = (Vector3)value;
            return "(" + Format(v.x) + ", " + Format(v.y) + ", " + Format(v.z) + ")";
        }
        if (value is Vector2)
            return Format((Vector3)(Vector2)value).Replace(", 0)", ")");
        if (value is Color)
        {
            Color c = (Color)value;
            return "(" + Format(c.r) + ", " + Format(c.g) + ", " + Format(c.b) + ", " + Format(c.a) + ")";
        }
        if (value is UnityEngine.Object)
            return ((UnityEngine.Object)value).name;
        if (value is Array)
            return "[" + string.Join(", ", ((Array)value).Cast<object>().Select(Format)) + "]";
        return value.ToString();
    }
}
