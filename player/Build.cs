// Small helpers that the scene builders use to make objects the way Unity's scene files do:
// an object with its components, placed under a parent, with blank placeholder art.
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public static class Build
{
    /// <summary>
    /// Makes a named object at the root when parent is null, or under the parent's transform
    /// otherwise. Every other helper here goes through it, so each built object gets its parent the
    /// same way.
    /// </summary>
    public static GameObject Object(string name, Component parent = null)
    {
        GameObject go = new GameObject(name);
        if (parent != null)
        {
            go.transform.parent = parent.transform;
        }
        return go;
    }

    public static T Add<T>(string name, Component parent = null) where T : Component
    {
        return Object(name, parent).AddComponent<T>();
    }

    public static Sprite Art(string name)
    {
        return new Sprite(name);
    }

    public static Sprite[] Arts(params string[] names)
    {
        Sprite[] sprites = new Sprite[names.Length];
        for (int i = 0; i < names.Length; i++)
        {
            sprites[i] = Art(names[i]);
        }
        return sprites;
    }

    public static Text Label(string name, Component parent = null, string text = "")
    {
        Text label = Add<Text>(name, parent);
        label.text = text;
        return label;
    }

    public static Text[] Labels(string name, int count, Component parent = null)
    {
        Text[] labels = new Text[count];
        for (int i = 0; i < count; i++)
        {
            // Names are numbered from one, so name Answer with count 3 gives Answer1, Answer2 and
            // Answer3, each with empty text.
            labels[i] = Label(name + (i + 1), parent);
        }
        return labels;
    }

    public static Image Picture(string name, Component parent = null, string sprite = null)
    {
        Image image = Add<Image>(name, parent);
        // A null sprite name leaves the Image with no sprite, rather than with art named null.
        image.sprite = sprite == null ? null : Art(sprite);
        return image;
    }

    public static Image[] Pictures(string name, int count, Component parent = null)
    {
        Image[] images = new Image[count];
        for (int i = 0; i < count; i++)
        {
            // Unlike Picture, each image here always gets art named blank, so Blank with count 8
            // gives Blank1 to Blank8, each with its own blank art.
            images[i] = Picture(name + (i + 1), parent, "blank");
        }
        return images;
    }

    /// <summary>
    /// A UI button with its Image, its click wired to the handler as in the inspector.
    /// </summary>
    public static Button Button(string name, Component parent, UnityAction onClick, string sprite = null)
    {
        GameObject go = Object(name, parent);
        go.AddComponent<RectTransform>();
        // With no sprite given, the art takes the button's own name, so a button named Level1
        // shows art named Level1.
        go.AddComponent<Image>().sprite = Art(sprite ?? name);
        Button button = go.AddComponent<Button>();
        // A null handler is allowed and leaves a button whose click does nothing.
        if (onClick != null)
        {
            button.onClick.AddListener(onClick);
        }
        return button;
    }

    public static Animator Animator(string name, Component parent = null)
    {
        return Add<Animator>(name, parent);
    }

    /// <summary>
    /// An object that a tap can hit.
    /// </summary>
    public static GameObject Tappable(string name, Component parent = null)
    {
        GameObject go = Object(name, parent);
        go.AddComponent<BoxCollider>();
        return go;
    }

    public static AudioSource Music(string name, Component parent = null)
    {
        AudioSource source = Add<AudioSource>(name, parent);
        // Looping is set here, so every source built through Music repeats its clip.
        source.loop = true;
        return source;
    }

    public static void MainCamera()
    {
        // The camera sits at the root, named as Unity names its default camera.
        Add<Camera>("Main Camera");
    }
}
