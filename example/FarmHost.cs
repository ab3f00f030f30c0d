// The host's command loop: runs the frames at a fixed rate of scene time and turns typed commands into pointer,
// key and wheel input.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Drives the game from text commands: Start resets the engine, sends its output to the host's
/// writer and loads the Logo scene, and then each Execute call turns one line into zero or more
/// simulated frames. Every frame clears the per-frame input flags, puts the pointer at the stored
/// screen position and advances the engine by FrameTime. Between frames, the only input state that
/// carries over is the pointer position in _pointer. Targets are given as world coordinates or
/// object names and are turned into screen points through the main camera before a press, move or
/// release.
/// </summary>
public class FarmHost
{
    /// <summary>
    /// Scene seconds per simulated frame; wait and hold divide by it, so 1 second gives 20 frames.
    /// </summary>
    public const float FrameTime = 0.05f;
    readonly TextWriter _out;
    /// <summary>
    /// Screen position of the pointer, kept between frames: Press and Move set it, and Frame copies
    /// it into Input.mousePosition on every frame.
    /// </summary>
    Vector3 _pointer;

    public FarmHost(string saveFolder, TextWriter output)
    {
        _out = output;
        // Points the persistent data path at the save folder in the constructor, so it is already
        // set when Start loads the first scene.
        Application.persistentDataPath = saveFolder;
    }

    public void Start()
    {
        Engine.Reset();
        Engine.Output = _out;
        // Scenes.Build is the callback the engine uses to build a scene from its name; the Logo
        // scene is the first one loaded.
        Engine.SceneLoader = Scenes.Build;
        Engine.LoadScene("Logo");
    }

    /// <summary>Runs one command line; false once the game has quit.</summary>
    public bool Execute(string line)
    {
        // Words are split on spaces with empty entries dropped, so runs of spaces act as one
        // separator; a blank line or one starting with # is skipped and still returns true.
        var words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0 || words[0].StartsWith("#")) return true;
        var rest = words.Skip(1).ToArray();
        int used;
        switch (words[0])
        {
            // tap is a press frame followed by a release frame at the same point, two frames in
            // all.
            case "tap": Press(Target(rest, 0, out _)); Release(); break;
            case "press": Press(Target(rest, 0, out _)); break;
            case "move": Move(Target(rest, 0, out _)); break;
            case "release": Release(); break;
            case "drag":
                // Target reports the index after the words it used (one name or two numbers), so
                // the second target starts there: "drag 1 2 Soild" reads (1, 2) and then the
                // object Soild. Press, eight move frames and release make ten frames.
                var from = Target(rest, 0, out used);
                var to = Target(rest, used, out _);
                Press(from); Move(to); Release();
                break;
            // hold keeps the button held for the given time with no down or up frame, e.g. "hold
            // 0.5" runs 10 frames.
            case "hold": Frames(Seconds(rest), () => Input.mouseHeld = true); break;
            case "click": Click(rest[0]); break;
            // The key is parsed as a KeyCode enum name; a name that is not in the enum throws from
            // Enum.Parse.
            case "key": Frame(() => Input.keyDown = Enum.Parse<KeyCode>(rest[0])); break;
            case "scroll": Frame(() => Input.scrollWheel = float.Parse(rest[0], CultureInfo.InvariantCulture)); break;
            case "wait": Frames(Seconds(rest), null); break;
            case "show": _out.Write(Show()); break;
            case "pause": Engine.Broadcast("OnApplicationPause", true); break;
            // Returning false tells the caller to stop reading commands after the quit message has
            // been broadcast.
            case "quit": Engine.Broadcast("OnApplicationQuit"); return false;
            default: _out.WriteLine("unknown command: " + words[0]); break;
        }
        return true;
    }

    /// <summary>
    /// Reads the first argument with the invariant culture, so the decimal separator is "."
    /// whatever the machine's locale.
    /// </summary>
    static float Seconds(string[] args) => float.Parse(args[0], CultureInfo.InvariantCulture);

    void Frame(Action input)
    {
        // Clearing the flags first makes a down, up, key or scroll last exactly one frame unless
        // the command's action sets it again.
        Input.mouseDown = Input.mouseUp = Input.mouseHeld = false;
        Input.keyDown = KeyCode.None;
        Input.scrollWheel = 0;
        Input.mousePosition = _pointer;
        // The action runs after the reset and before Engine.Frame, so the flags it sets override
        // the cleared ones for this frame only.
        input?.Invoke();
        Engine.Frame(FrameTime);
    }

    void Frames(float seconds, Action input)
    {
        // Seconds are rounded to whole frames with at least one: 0.12 s is 2.4 frames and gives 2,
        // and 0 s still gives 1.
        int n = Math.Max(1, (int)Math.Round(seconds / FrameTime));
        for (int i = 0; i < n; i++) Frame(input);
    }

    /// <summary>A world position: two numbers, or the named object's collider centre.</summary>
    Vector3 Target(string[] args, int at, out int next)
    {
        // Two numbers are taken only when a second word exists and both words parse; otherwise the
        // word at "at" is looked up as an object name, so a lone number is treated as a name.
        if (at + 1 < args.Length && float.TryParse(args[at], NumberStyles.Float, CultureInfo.InvariantCulture, out var x)
            && float.TryParse(args[at + 1], NumberStyles.Float, CultureInfo.InvariantCulture, out var y))
        {
            next = at + 2;
            return new Vector3(x, y);
        }
        next = at + 1;
        var go = Find(args[at]);
        // A missing object is reported, and the camera's own position is used instead, so the
        // command still acts at the middle of the view.
        if (go == null) { _out.WriteLine("no object " + args[at]); return Camera.main.transform.position; }
        var col = go.GetComponent<BoxCollider2D>();
        // The collider offset is converted to world space, so a footprint collider raised above
        // its anchor is hit at its centre and not at the object's origin.
        return col != null ? col.transform.TransformPoint(col.offset) : go.transform.position;
    }

    /// <summary>The active object of that name ("NAME#2" for the second one), clones included.</summary>
    public static GameObject Find(string name)
    {
        int index = 1, hash = name.IndexOf('#');
        // Text after a # that is not the first character is a 1-based index: "Soild#2" skips one
        // match. A non-number after the # throws from int.Parse.
        if (hash > 0) { index = int.Parse(name.Substring(hash + 1)); name = name.Substring(0, hash); }
        // Matches keep the order of Engine.Objects, and a plain name also matches instantiated
        // copies that carry the "(Clone)" suffix.
        return Engine.Objects.Where(o => o.activeInHierarchy && (o.name == name || o.name == name + "(Clone)")).Skip(index - 1).FirstOrDefault();
    }

    /// <summary>
    /// z is zeroed so the stored pointer is a flat screen point whatever the camera's depth.
    /// </summary>
    Vector3 Screen(Vector3 world) { var s = Camera.main.WorldToScreenPoint(world); s.z = 0; return s; }

    void Press(Vector3 world)
    {
        _pointer = Screen(world);
        // The first frame of a press sets both down and held.
        Frame(() => { Input.mouseDown = true; Input.mouseHeld = true; });
    }

    void Move(Vector3 world)
    {
        var from = _pointer;
        var to = Screen(world);
        // Moves in eight frames with the button held, each covering an eighth of the way; the last
        // step lands exactly on the target.
        const int steps = 8;
        for (int i = 1; i <= steps; i++)
        {
            _pointer = Vector3.Lerp(from, to, i / (float)steps);
            Frame(() => Input.mouseHeld = true);
        }
    }

    /// <summary>
    /// Release keeps the last pointer position, and held stays false in that frame.
    /// </summary>
    void Release() => Frame(() => Input.mouseUp = true);

    void Click(string name)
    {
        var button = Find(name)?.GetComponent<Button>();
        if (button == null) { _out.WriteLine("no button " + name); return; }
        // The click listener is invoked directly, then one frame runs with pointerOverUI set, so
        // code checking it during that frame sees the pointer over UI; the flag is cleared
        // afterwards.
        EventSystem.current.pointerOverUI = true;
        button.onClick.Invoke();
        Frame(null);
        EventSystem.current.pointerOverUI = false;
    }

    static bool Visible(GameObject go)
    {
        if (!go.activeInHierarchy) return false;
        var s = go.transform.lossyScale;
        // A zero scale on either axis counts as hidden; lossyScale includes the parents, so
        // children of a zero-scaled panel such as Kho are hidden too.
        return s.x != 0 && s.y != 0;
    }

    /// <summary>What the screen shows: the scene, the top bar, the message, the open boards and every visible text.</summary>
    public string Show()
    {
        var sb = new System.Text.StringBuilder();
        sb.AppendLine("scene: " + Engine.SceneName);
        var cam = Camera.main;
        if (cam != null) sb.AppendLine("camera: " + cam.transform.position + " size " + cam.orthographicSize.ToString(CultureInfo.InvariantCulture));
        var m = ManagerController.Ins;
        // The top bar, message and board lines are written only in GameScene and only when
        // ManagerController.Ins is not null.
        if (Engine.SceneName == "GameScene" && m != null)
        {
            sb.AppendLine("top bar: level " + m.DiemLevel.text + ", XP " + m.DiemKinhNghiemView.text + ", gold " + m.DiemVangView.text + ", gems " + m.DiemKimCuongView.text);
            if (Visible(m.UIThongBao.gameObject)) sb.AppendLine("message: " + m.UIThongBao.Content.text);
            var boards = Engine.Objects.Where(o => o.tag == "Board" && Visible(o)).Select(o => o.name);
            sb.AppendLine("boards: " + string.Join(", ", boards));
        }
        // Lists the non-empty Text and TextMesh contents of every visible object, with line breaks
        // turned into spaces so that each entry stays on one output line.
        foreach (var go in Engine.Objects.Where(Visible))
        {
            foreach (var t in go.GetComponents<Text>()) if (!string.IsNullOrEmpty(t.text)) sb.AppendLine("  " + go.name + ": " + t.text.Replace("\n", " "));
            foreach (var t in go.GetComponents<TextMesh>()) if (!string.IsNullOrEmpty(t.text)) sb.AppendLine("  " + go.name + ": " + t.text.Replace("\n", " "));
        }
        return sb.ToString();
    }
}
