// The start: runs one scene (the game through GameLogic, the physics test panel, or the Todo example), steps
// frames and reads commands from standard input, one a line (see README). It does the engine's part only.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class Program
{
    /// <summary>
    /// Command numbers are parsed with the invariant culture, so "wait 0.5" reads the dot as the
    /// decimal point whatever the machine's locale.
    /// </summary>
    static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

    public static int Main(string[] args)
    {
        Console.OutputEncoding = System.Text.Encoding.UTF8;
        string scene = args.Length > 0 ? args[0] : "game";
        if (scene == "todo")
            UnityEngine.Object.Instantiate(ViewLoader.Load(Path.Combine(Application.dataPath, "Todo", "Todo.json")));
        else if (scene == "spellgame")
            QFramework.UIMgr.OpenPanel<QFramework.SpellGame.UISpellGame>();
        else
            new GameObject("GameLogic").AddComponent<GameLogic>();
        // Two frames are stepped before any command is read, so the new scene has run before the
        // first command looks objects up.
        EngineHost.Step(2);
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            line = line.Trim();
            // Blank lines and lines starting with # are treated as comments in a command script
            // and step no frame.
            if (line.Length == 0 || line.StartsWith("#")) continue;
            // A failing command, such as an unknown object or a bad number, is printed with its
            // exception and does not stop the loop.
            try { Run(line); }
            catch (Exception e) { Console.WriteLine("[Host] " + line + ": " + e); }
            // Every command, even a failing one, is followed by one frame, so its effects settle
            // before the next command reads the scene.
            EngineHost.Step(1);
        }
        // End of input shuts the engine down; the exit code is 0 even when commands failed.
        EngineHost.Quit();
        return 0;
    }

    static void Run(string line)
    {
        // Splits only at the first space: the verb, then everything after it as one argument
        // string, which may itself hold spaces, as typed text does.
        string[] p = line.Split(' ', 2);
        string rest = p.Length > 1 ? p[1].Trim() : "";
        switch (p[0])
        {
            case "wait": EngineHost.Run(float.Parse(rest, Inv)); break;
            case "click": Click(Resolve(rest)); break;
            case "drag":
                {
                    string[] a = rest.Split(' ');
                    // Format is drag Name dx dy [hold]. A missing dx or dy throws and the command
                    // is reported, and only the exact fourth word "hold" keeps the touch down.
                    Drag(Resolve(a[0]), float.Parse(a[1], Inv), float.Parse(a[2], Inv), a.Length > 3 && a[3] == "hold");
                    break;
                }
            // Ends the touch that "drag ... hold" left down, sending end-drag and then pointer-up
            // to the stored object with the stored event data.
            case "release": Send(held.Item1, held.Item2, ExecuteEvents.endDragHandler); Send(held.Item1, held.Item2, ExecuteEvents.pointerUpHandler); break;
            case "where":
                {
                    Transform t = Resolve(rest).transform;
                    // An object without a RectTransform reports size (0,0).
                    Vector2 at = ScreenPoint(t.gameObject), size = t is RectTransform r ? r.rect.size : Vector2.zero;
                    // Position and size are rounded to whole pixels, z rotation to whole degrees,
                    // and scale to two decimals; then come the Graphic's material name, if any,
                    // and the clip of each AudioSource currently playing.
                    Console.WriteLine($"where {rest}: at ({at.x:0},{at.y:0}) rot {t.eulerAngles.z:0} scale ({t.localScale.x:0.##},{t.localScale.y:0.##}) size ({size.x:0},{size.y:0})"
                        + (t.GetComponent<Graphic>()?.material is Material m ? " material " + m.name : "")
                        + string.Concat(t.GetComponents<AudioSource>().Where(a => a.isPlaying).Select(a => " playing " + a.clip.name)));
                    break;
                }
            case "type":
                {
                    string[] a = rest.Split(' ', 2);
                    InputField field = Resolve(a[0]).GetComponent<InputField>();
                    // Everything after the object address is the text, spaces included, and no
                    // text clears the field.
                    field.text = a.Length > 1 ? a[1] : "";
                    // onEndEdit is invoked by hand after text is set, as if the user had finished
                    // editing.
                    field.onEndEdit.Invoke(field.text);
                    break;
                }
            case "pause": EngineHost.Pause(true); break;
            case "resume": EngineHost.Pause(false); break;
            case "screen": PrintScreen(rest); break;
            default: Console.WriteLine("[Host] unknown command: " + line); break;
        }
    }

    // Every object below the scene roots, depth first in sibling order.
    static IEnumerable<GameObject> All(bool activeOnly = true)
    {
        // Roots are pushed in reverse so the first root pops first; children are likewise pushed
        // last to first, so child 0 is visited before its siblings.
        var stack = new Stack<Transform>(EngineHost.Roots.Select(g => g.transform).Reverse());
        while (stack.Count > 0)
        {
            Transform t = stack.Pop();
            // An inactive object is skipped with its whole subtree, because its children are never
            // pushed.
            if (activeOnly && !t.gameObject.activeInHierarchy) continue;
            yield return t.gameObject;
            for (int i = t.childCount - 1; i >= 0; i--) stack.Push(t.GetChild(i));
        }
    }

    /// <summary>
    /// Builds the slash-joined path from the root, for example Canvas/Panel/Button.
    /// </summary>
    static string PathOf(Transform t) => t.parent == null ? t.name : PathOf(t.parent) + "/" + t.name;

    // A name, a path ending ("Parent/Child"), with "#k" picking the k-th (from 0) active match.
    static GameObject Resolve(string address)
    {
        int index = 0, hash = address.LastIndexOf('#');
        // Uses hash > 0 rather than >= 0, so a leading # stays part of the name; "Button#2" gives
        // name Button and index 2, and a non-number after # throws.
        if (hash > 0) { index = int.Parse(address.Substring(hash + 1)); address = address.Substring(0, hash); }
        var found = Named(address);
        // No match, or an index past the last match, throws, so the whole command fails.
        if (index >= found.Count) throw new ArgumentException("no active object " + address);
        return found[index];
    }

    /// <summary>
    /// A match is an exact name or a path ending in "/" plus the address, so "Panel/Button" matches
    /// Canvas/Panel/Button but not Canvas/MyPanel/Button; matches keep All's order, which fixes
    /// what #k refers to.
    /// </summary>
    static List<GameObject> Named(string address) =>
        All().Where(g => g.name == address || PathOf(g.transform).EndsWith("/" + address)).ToList();

    static string Address(GameObject go, List<GameObject> all)
    {
        var same = all.Where(g => g.name == go.name).ToList();
        // The index counts exact-name matches in traversal order, the same order Resolve uses, so
        // a printed address resolves back to this object when all is the active list.
        return same.Count == 1 ? go.name : go.name + "#" + same.IndexOf(go);
    }

    static Vector2 ScreenPoint(GameObject go)
    {
        Vector3 w = go.transform.position;
        // Scales the world position by 75 and centres it on the screen: world (2,-1) on an 800x600
        // screen gives (550,225).
        return new Vector2(w.x * 75f + Screen.width / 2f, w.y * 75f + Screen.height / 2f);
    }

    static PointerEventData Pointer(Vector2 at) =>
        new PointerEventData(null) { position = at, pressPosition = at };

    static void Send<T>(GameObject go, PointerEventData data, ExecuteEvents.EventFunction<T> f) where T : IEventSystemHandler
    {
        // GetEventHandler climbs from go to the nearest ancestor handling T, so a click on a Text
        // inside a Button reaches the Button; if none is found, the event is dropped silently.
        GameObject handler = ExecuteEvents.GetEventHandler<T>(go);
        if (handler != null) ExecuteEvents.Execute(handler, data, f);
    }

    static void Click(GameObject go)
    {
        // One event object at the object's screen point serves down, up and click, with no frame
        // stepped between them.
        PointerEventData data = Pointer(ScreenPoint(go));
        Send(go, data, ExecuteEvents.pointerDownHandler);
        Send(go, data, ExecuteEvents.pointerUpHandler);
        Send(go, data, ExecuteEvents.pointerClickHandler);
    }

    // A touch pressed on the object and moved by (dx, dy) screen pixels over a few frames (kept down with hold).
    static (GameObject, PointerEventData) held;

    static void Drag(GameObject go, float dx, float dy, bool hold = false)
    {
        // The move is split into six equal steps of one frame each; "drag X 60 0" moves 10 pixels
        // a step, 60 in all.
        const int steps = 6;
        Vector2 start = ScreenPoint(go);
        PointerEventData data = Pointer(start);
        Send(go, data, ExecuteEvents.pointerDownHandler);
        Send(go, data, ExecuteEvents.beginDragHandler);
        for (int i = 1; i <= steps; i++)
        {
            Vector2 next = start + new Vector2(dx, dy) * i / steps;
            // delta is computed before position is overwritten, so the deltas of all steps sum to
            // (dx,dy).
            data.delta = next - data.position;
            data.position = next;
            Send(go, data, ExecuteEvents.dragHandler);
            EngineHost.Step(1);
        }
        // With hold, the touch stays down and is remembered for release; a later hold overwrites
        // it.
        if (hold) { held = (go, data); return; }
        Send(go, data, ExecuteEvents.endDragHandler);
        Send(go, data, ExecuteEvents.pointerUpHandler);
    }

    /// <summary>
    /// Only the object's own components are checked for taking clicks, presses or drag starts;
    /// parents are not.
    /// </summary>
    static bool Clickable(GameObject go) =>
        go.GetComponents<Component>().Any(c => c is IPointerClickHandler || c is IPointerDownHandler || c is IBeginDragHandler);

    // "screen A B": also the active objects named A or B, with sibling index, sprite (and its texture's size), position and sound.
    static void PrintScreen(string names)
    {
        // A single snapshot of active objects serves every section, so all printed addresses are
        // computed against the same list.
        var all = All().ToList();
        Console.WriteLine("== screen ==");
        Console.WriteLine("panels: " + string.Join(", ", all.Where(g => g.GetComponent<QFramework.UIPanel>() != null).Select(g => g.name)));
        foreach (GameObject g in all)
        {
            Text text = g.GetComponent<Text>();
            if (text != null && text.enabled && !string.IsNullOrEmpty(text.text))
                Console.WriteLine("text " + Address(g, all) + ": " + text.text.Replace("\n", "\\n"));
            Toggle toggle = g.GetComponent<Toggle>();
            if (toggle != null) Console.WriteLine("toggle " + Address(g, all) + ": " + (toggle.isOn ? "on" : "off"));
        }
        // The "not interactable" marker comes only from a Selectable, so other click handlers
        // never show it.
        Console.WriteLine("clickable: " + string.Join(", ", all.Where(Clickable).Select(g =>
            Address(g, all) + (g.GetComponent<Selectable>() is Selectable s && !s.interactable ? " (not interactable)" : ""))));
        // Each name resolves as a command address would, path endings included; a name with no
        // active match prints nothing.
        foreach (string name in names.Split(' ', StringSplitOptions.RemoveEmptyEntries))
        {
            var found = Named(name);
            for (int k = 0; k < found.Count; k++)
            {
                Vector2 at = ScreenPoint(found[k]);
                Sprite sprite = found[k].GetComponent<Image>()?.sprite;
                AudioSource sound = found[k].GetComponent<AudioSource>();
                // The #k suffix appears only when several objects match; then come the sibling
                // index, the sprite name and texture size, the screen point, and for an
                // AudioSource its volume and whether it is playing.
                Console.WriteLine("object " + name + (found.Count > 1 ? "#" + k : "") + ": #" + found[k].transform.GetSiblingIndex()
                    + (sprite != null ? " " + sprite.name : "") + (sprite?.texture != null ? $" texture {sprite.texture.width}x{sprite.texture.height}" : "")
                    + $" at ({at.x:0},{at.y:0})"
                    + (sound != null ? $" volume {sound.volume:0.##} " + (sound.isPlaying ? "playing" : "silent") : ""));
            }
        }
        Console.WriteLine("== end ==");
    }
}
