/*
 * Drives the app the way a user would. Start registers the scenes and prefabs, loads a scene and
 * runs one frame. Tap, Type and Drag first resolve a shown object with Find, then queue their work
 * with Engine.Post and advance with Engine.Frame, so posted actions run during that frame rather
 * than at the call. A path naming a hidden or absent object throws ArgumentException before
 * anything is posted. Show walks the scene roots and prints only what is visible and worth
 * reading.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The host's input: starts a scene and turns a user's taps, typing and drags into the engine's
/// calls, one frame at a time.
/// </summary>
public static class Game
{
    /// <summary>Registers the scenes and prefabs and opens a scene by name or build index.</summary>
    public static void Start(string scene = "0")
    {
        Scenes.Register();
        Prefabs.Register();
        // A scene string that parses as an integer, such as the default "0", loads by build index;
        // any other string loads by name.
        if (int.TryParse(scene, out int index)) SceneManager.LoadScene(index);
        else SceneManager.LoadScene(scene);
        Engine.Frame();
    }

    /// <summary>The active object at a path such as "S1/DeleteStory".</summary>
    public static GameObject Find(string path)
    {
        // Only the first segment goes through GameObject.Find. Each later segment takes the first
        // direct child with that exact name that is active in the hierarchy. For "S1/DeleteStory",
        // S1 is found first, then its first active child named DeleteStory.
        var names = path.Split('/');
        var found = GameObject.Find(names[0]);
        foreach (var name in names.Skip(1))
        {
            // After a failed segment, the remaining segments are skipped and found stays null,
            // which ends in the exception below.
            if (found == null) break;
            Transform next = null;
            for (int i = 0; i < found.transform.childCount && next == null; i++)
            {
                var child = found.transform.GetChild(i);
                if (child.name == name && child.gameObject.activeInHierarchy) next = child;
            }
            found = next?.gameObject;
        }
        if (found == null) throw new ArgumentException("Nothing named " + path + " is shown.");
        return found;
    }

    public static void Tap(string path)
    {
        var target = Find(path);
        // The pointer is pressed and released at the tapped object's world position before the tap
        // itself is posted.
        Input.Press(target.transform.position);
        Input.Release(target.transform.position);
        Engine.Post(() => Engine.Tap(target));
        Engine.Frame();
    }

    public static void Type(string path, string text)
    {
        var field = Find(path).GetComponent<InputField>();
        // The assignment happens inside the posted action, so the field's text changes during the
        // frame and not at this call.
        Engine.Post(() => field.text = text);
        Engine.Frame();
    }

    /// <summary>Presses on an object, moves the pointer until the object is over the other one (or
    /// stops following), and releases there.</summary>
    public static void Drag(string path, string ontoPath)
    {
        var item = Find(path);
        var onto = Find(ontoPath);
        Input.Press(item.transform.position);
        // Handlers are gathered when the posted action runs, not when it is posted.
        Engine.Post(() => Handlers<IBeginDragHandler>(item).ForEach(h => h.OnBeginDrag(new PointerEventData())));
        Engine.Frame();
        // Up to six steps. Each step sends the whole remaining offset as the delta. With the item
        // at (0,0) and the target at (300,-150), the first delta is (300,-150). If a handler moves
        // the item there, the next offset is 0 and the loop stops. If no handler moves it, the
        // movement check stops the loop after one step.
        for (int step = 0; step < 6; step++)
        {
            Vector2 delta = onto.transform.position - item.transform.position;
            // The distance is |x|+|y|, so anything closer than one unit counts as arrived.
            if (Math.Abs(delta.x) + Math.Abs(delta.y) < 1) break;
            var data = new PointerEventData { delta = delta };
            // Recorded before the frame, so the check below measures only what this step's
            // handlers moved.
            var before = item.transform.position;
            Engine.Post(() => Handlers<IDragHandler>(item).ForEach(h => h.OnDrag(data)));
            Engine.Frame();
            Vector2 moved = item.transform.position - before;
            if (Math.Abs(moved.x) + Math.Abs(moved.y) < 0.01) break;
        }
        Engine.Post(() => Handlers<IEndDragHandler>(item).ForEach(h => h.OnEndDrag(new PointerEventData())));
        // The end-drag handlers are posted before the release, and the final frame runs both.
        Input.Release(onto.transform.position);
        Engine.Frame();
    }

    static List<T> Handlers<T>(GameObject item)
    {
        // Only enabled MonoBehaviours on the item itself are used, not those on its children. An
        // item that is inactive in the hierarchy gets no calls at all.
        return item.activeInHierarchy ? item.GetComponents<MonoBehaviour>().Where(b => b.enabled).OfType<T>().ToList() : new List<T>();
    }

    public static void Wait(double seconds) { Engine.Run(seconds); }

    /// <summary>What a user sees: the scene, and every shown text, field, tappable object, image and
    /// line.</summary>
    public static string Show()
    {
        var text = new StringBuilder("== " + SceneManager.GetActiveScene().name + "\n");
        foreach (var root in Engine.Roots()) Describe(root, 0, text);
        return text.ToString();
    }

    /// <summary>
    /// Returns whether g or any of its descendants printed a line, so empty branches are dropped.
    /// </summary>
    static bool Describe(GameObject g, int depth, StringBuilder text)
    {
        if (!g.activeInHierarchy) return false;
        var line = new StringBuilder();
        var field = g.GetComponent<InputField>();
        var label = g.GetComponent<Text>();
        // An object counts as tappable if it has an enabled, interactable Button, or any enabled
        // script whose type has a public method named OnMouseDown.
        bool tappable = g.GetComponent<Button>() is Button b && b.enabled && b.interactable
            || g.GetComponents<MonoBehaviour>().Any(m => m.enabled && m.GetType().GetMethod("OnMouseDown") != null);
        // An empty field shows its child 0 text in parentheses, which is the placeholder when the
        // field was built by Build.Field.
        if (field != null) line.Append(" field \"" + field.text + "\"" + (field.text == "" && g.transform.childCount > 0 && g.transform.GetChild(0).GetComponent<Text>() is Text hint && hint.text != "" ? " (" + hint.text + ")" : ""));
        else if (label != null && label.text != "" && g.name != "Placeholder") line.Append(" \"" + label.text + "\"");
        if (tappable) line.Append(" [tap]");
        var image = g.GetComponent<Image>();
        // Panel gives each image a sprite named after its object, so only sprites assigned later,
        // such as "SoundOn", are printed.
        if (image?.sprite is Sprite s && s.name != g.name) line.Append(" <" + s.name + ">");
        var drawn = g.GetComponent<LineRenderer>();
        for (int i = 0; drawn != null && i < drawn.positionCount; i++) line.Append(" (" + drawn.GetPosition(i).x + ", " + drawn.GetPosition(i).y + ")");
        var children = new StringBuilder();
        // An enabled image keeps the object listed even when its line is empty. Children are
        // written to their own buffer so they print after the parent's line.
        bool listed = image != null && image.enabled;
        for (int i = 0; i < g.transform.childCount; i++) listed |= Describe(g.transform.GetChild(i).gameObject, depth + 1, children);
        if (line.Length == 0 && !listed) return false;
        // Indented two spaces per level of depth.
        text.Append(new string(' ', depth * 2) + g.name + line + "\n").Append(children);
        return true;
    }
}
