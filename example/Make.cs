// Small helpers the scene builders use to make objects as the editor would have laid them out.
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public static class Make
{
    public static GameObject Obj(string name, Transform parent = null, bool active = true)
    {
        var go = new GameObject(name);
        // Passing false to SetParent keeps the fresh object's local position, rotation and scale,
        // so it sits at its parent's origin.
        if (parent != null) go.transform.SetParent(parent, false);
        go.SetActive(active);
        return go;
    }

    public static GameObject UI(string name, Transform parent = null, bool active = true)
    {
        // Made with a RectTransform from the start, so it can be placed under UI parents.
        var go = new GameObject(name, typeof(RectTransform));
        if (parent != null) go.transform.SetParent(parent, false);
        go.SetActive(active);
        return go;
    }

    public static T Add<T>(string name, Transform parent = null, bool active = true) where T : Component
    {
        // Every component added through this helper sits on a RectTransform object, even one that
        // isn't a UI component.
        return UI(name, parent, active).AddComponent<T>();
    }

    public static Sprite Sprite(string path) { return Resources.Load<Sprite>(path); }

    public static Image Image(string name, Transform parent, string sprite = null, bool active = true)
    {
        Image image = Add<Image>(name, parent, active);
        // With no path given, the image keeps no sprite.
        if (sprite != null) image.sprite = Sprite(sprite);
        return image;
    }

    public static Text Text(string name, Transform parent, string text = "", bool active = true)
    {
        Text t = Add<Text>(name, parent, active);
        t.text = text;
        return t;
    }

    /// <summary>A button with its image; the listener is the inspector's On Click entry.</summary>
    public static Button Button(string name, Transform parent, UnityAction onClick = null, bool active = true)
    {
        // The sprite always comes from "UI/" plus the object's name, so TrumpetButton loads
        // UI/TrumpetButton.
        Image image = Image(name, parent, "UI/" + name, active);
        Button button = image.gameObject.AddComponent<Button>();
        if (onClick != null) button.onClick.AddListener(onClick);
        return button;
    }
}
