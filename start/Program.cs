// The start: does the engine's part. It registers the scene builders, loads Title, runs the frame
// loop and feeds typed commands (from standard input, or from a file given as the argument) to the
// stand-in's Input, so that the game's own touch and button code does the rest.
using System;
using System.IO;
using System.Linq;
using UnityEngine;

public static class Program
{
    const string Help = @"commands:
  tap NAME                    touch begin and end on the named object (NAME may hold spaces)
  touch begin|move|end NAME   one touch phase on the named object
  touch begin|move|end X Y    one touch phase at a screen point (pixels, origin bottom left)
  swipe NAME DX DY            touch begin on NAME, move by DX DY pixels over 5 frames, end there
  tilt X Y Z                  set the accelerometer reading
  escape                      the back key (Escape) goes down and up
  button NAME                 a controller button (A_Button, Y_Button, Cancel...) goes down, then up
  gaze NAME|none              aim the controller's pointer from the main camera at the named object, or at nothing
  frames N                    run N frames of 0.02 s
  show NAME                   print a named object's state
  quit";

    static Program()
    {
        Scenes.Register();
        Engine.SceneLoaded += name => Console.WriteLine($"scene: {name}");
        PlayerPrefs.Saved += key => saved = key == null ? "(all deleted)" : saved.Split(' ').Contains(key) ? saved : (saved + " " + key).Trim();
    }

    public static int Main(string[] args)
    {
        Console.WriteLine($"saves go to {Path.GetFullPath(PlayerPrefs.FilePath)}");
        Boot();
        TextReader input = args.Length > 0 ? new StringReader(File.ReadAllText(args[0])) : Console.In;
        for (string line; !Engine.QuitRequested && (line = input.ReadLine()) != null;)
        {
            if (args.Length > 0) Console.WriteLine("> " + line);
            if (!Play(line)) break;
        }
        if (Engine.QuitRequested) Console.WriteLine("the game quit");
        return 0;
    }

    /// <summary>Starts the game as the host does: the first scene, Title, and its first frame.</summary>
    public static void Boot()
    {
        Engine.Load("Title");
        Run(1);
    }

    /// <summary>Runs one typed command; false for quit.</summary>
    public static bool Play(string line)
    {
        try { return Command(line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries)); }
        catch (ArgumentException e) { Console.WriteLine(e.Message); }
        catch (Exception e) when (e is FormatException or IndexOutOfRangeException) { Console.WriteLine(Help); }
        return true;
    }

    static string saved = "";

    /// <summary>Runs frames, then prints the keys saved meanwhile.</summary>
    static void Run(int frames)
    {
        Engine.Step(frames);
        if (saved != "") Console.WriteLine($"saved: {saved}");
        saved = "";
    }

    static bool Command(string[] w)
    {
        if (w.Length == 0 || w[0].StartsWith("#")) return true;
        switch (w[0])
        {
            case "quit": return false;
            case "frames": Run(int.Parse(w[1])); break;
            case "tap": var name = string.Join(" ", w.Skip(1)); Touch(TouchPhase.Began, At(name)); Touch(TouchPhase.Ended, At(name)); break;
            case "touch":
                var phase = w[1] == "begin" ? TouchPhase.Began : w[1] == "move" ? TouchPhase.Moved : TouchPhase.Ended;
                Touch(phase, w.Length > 3 ? new Vector2(float.Parse(w[2]), float.Parse(w[3])) : At(w[2]));
                break;
            case "swipe":
                Vector2 from = At(w[1]), by = new Vector2(float.Parse(w[2]), float.Parse(w[3]));
                Touch(TouchPhase.Began, from);
                for (int i = 1; i <= 5; i++) Touch(TouchPhase.Moved, from + by * (i / 5f));
                Touch(TouchPhase.Ended, from + by);
                break;
            case "tilt": Input.acceleration = new Vector3(float.Parse(w[1]), float.Parse(w[2]), float.Parse(w[3])); Run(1); break;
            case "escape": Input.Up.Add("Escape"); Run(1); break;
            case "button": Input.Down.Add(w[1]); Run(1); Input.Up.Add(w[1]); Run(1); break;
            case "gaze": Gaze(string.Join(" ", w.Skip(1))); break;
            case "show": Console.WriteLine(Show(string.Join(" ", w.Skip(1)))); break;
            default: Console.WriteLine(Help); break;
        }
        return true;
    }

    static void Touch(TouchPhase phase, Vector2 at)
    {
        var last = Input.Touches.Count > 0 ? Input.Touches[0].position : at;
        Input.Touches.Clear();
        Input.Touches.Add(new Touch { phase = phase, position = at, deltaPosition = at - last });
        Run(1);
    }

    /// <summary>The active object of that name; a touchable one, then a shown one, comes first where names repeat.</summary>
    static GameObject Named(string name) => Engine.Objects.Where(g => g.name == name && g.activeInHierarchy)
        .OrderBy(g => g.GetComponent<Collider>() != null ? 0 : g.GetComponent<Renderer>() != null ? 1 : 2).FirstOrDefault()
        ?? throw new ArgumentException($"no active object named {name}");

    /// <summary>The screen point where the named object shows through the camera that routes touches.</summary>
    static Vector2 At(string name)
    {
        var go = Named(name);
        var center = Center(go);
        var camera = Engine.Objects.Where(g => g.activeInHierarchy && g.GetComponent<touchManager>() != null).Select(g => g.GetComponent<Camera>()).FirstOrDefault() ?? Camera.main;
        Vector2 point = camera.WorldToScreenPoint(center);
        if (!Physics.Raycast(camera.ScreenPointToRay(point), out var hit, 100, 1 << 11 | 1 << 12) || hit.collider.gameObject != go)
            Console.WriteLine($"{name} can't be touched there: " + (hit.collider != null ? $"{hit.collider.name} is in front" : "the touch ray misses it"));
        return point;
    }

    /// <summary>Where a touch or the pointer aims on an object: its collider's centre, else its position.</summary>
    static Vector3 Center(GameObject go) => go.GetComponent<Collider>()?.bounds.center ?? go.transform.position;

    /// <summary>Puts VRPointer between the main camera and the named object (for none, away as the scene put it), then runs two
    /// frames: moving straight from one object to another, the controller sends GazeOff on one frame and GazeOn on the next.</summary>
    static void Gaze(string name)
    {
        var camera = GameObject.FindGameObjectWithTag("MainCamera").transform.position;
        var target = name == "none" ? null : Named(name);
        GameObject.Find("VRPointer").transform.position = target == null ? Scenes.PointerAway
            : Vector3.Lerp(camera, Center(target), 0.5f);
        Run(2);
    }

    static string Show(string name)
    {
        GameObject go;
        try { go = Named(name); } catch (ArgumentException e) { return e.Message; }
        var r = go.GetComponent<Renderer>();
        var text = go.GetComponent<GUIText>()?.text ?? go.GetComponent<UnityEngine.UI.Text>()?.text;
        var digits = string.Concat(Enumerable.Range(1, 6).Reverse().Select(i => go.transform.Find("s" + i))
            .Where(t => t != null && t.GetComponent<Renderer>().enabled).Select(t => Digit(t.GetComponent<MeshFilter>().sharedMesh.uv[0].x)));
        var parts = string.Join(", ", go.transform.children().Where(t => !t.name.StartsWith("s") || t.name.Length > 2)
            .Where(t => t.GetComponent<Renderer>()?.enabled == true && t.gameObject.activeInHierarchy).Select(t => t.name));
        return $"{name}: position {go.transform.position} turned {go.transform.eulerAngles} active {go.activeInHierarchy}" + (r != null ? $" shown {r.enabled}" : "")
            + (text != null ? $" text \"{text}\"" : "") + (digits != "" ? $" digits {digits}" : "") + (parts != "" ? $" showing {parts}" : "");
    }

    static System.Collections.Generic.IEnumerable<Transform> children(this Transform t) => t.Cast<Transform>();

    /// <summary>The digit a digit mesh shows: its uv shift over the step of the display it belongs to.</summary>
    static string Digit(float shift)
    {
        foreach (var step in new[] { 0.051757812f, 0.029296875f })
            if (Math.Abs(shift / step - Math.Round(shift / step)) < 0.01) return Math.Round(shift / step).ToString();
        return "?";
    }
}
