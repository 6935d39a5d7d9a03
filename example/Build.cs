using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// Small helpers that put scene and prefab objects together, as the engine's editor does.
/// </summary>
public static class Build
{
    public static GameObject Go(string name, GameObject parent, float x = 0, float y = 0, bool active = true)
    {
        var g = new GameObject(name);
        g.SetActive(active);
        if (parent != null) g.transform.SetParent(parent.transform, false);
        g.transform.localPosition = new Vector3(x, y, 0);
        return g;
    }

    public static T Add<T>(GameObject g) where T : Component { return g.AddComponent<T>(); }

    /// <summary>An object with a blank image named after it.</summary>
    public static GameObject Panel(string name, GameObject parent, float x = 0, float y = 0, bool active = true)
    {
        var g = Go(name, parent, x, y, active);
        Add<Image>(g).sprite = Art(name);
        return g;
    }

    public static Text Label(string name, GameObject parent, string text = "", float x = 0, float y = 0)
    {
        var t = Add<Text>(Go(name, parent, x, y));
        t.text = text;
        return t;
    }

    /// <summary>An input field with its placeholder (child 0) and text (child 1).</summary>
    public static InputField Field(string name, GameObject parent, float x = 0, float y = 0, bool active = true)
    {
        var g = Panel(name, parent, x, y, active);
        Label("Placeholder", g);
        Label("Text", g);
        return Add<InputField>(g);
    }

    public static Button Tappable(string name, GameObject parent, UnityAction onClick = null, float x = 0, float y = 0, bool active = true)
    {
        var b = Add<Button>(Panel(name, parent, x, y, active));
        if (onClick != null) b.onClick.AddListener(onClick);
        return b;
    }

    /// <summary>An audio source with a one-second blank clip.</summary>
    public static AudioSource Sound(GameObject g)
    {
        var source = Add<AudioSource>(g);
        source.clip = new AudioClip { name = g.name, length = 1 };
        return source;
    }

    public static BoxCollider2D Box(GameObject g, float width, float height)
    {
        var c = Add<BoxCollider2D>(g);
        c.size = new Vector2(width, height);
        c.isTrigger = true;
        return c;
    }

    /// <summary>Blank placeholder art.</summary>
    public static Sprite Art(string name) { return new Sprite(name); }
}
