using System;
using UnityEditor.Events;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// What the editor does when a scene or prefab is made: objects, UI widgets and prefabs in plain code, blank art.
/// </summary>
public static class Build
{
    /// <summary>A scene object with the given components (added in order, so Awake sees those before it).</summary>
    public static GameObject Obj(string name, Transform parent = null, params Type[] components)
    {
        GameObject obj = new GameObject(name);
        if (parent != null) obj.transform.SetParent(parent, false);
        foreach (Type t in components) obj.AddComponent(t);
        return obj;
    }

    /// <summary>A UI object: a RectTransform at (x, y) of size (w, h) under parent.</summary>
    public static GameObject Ui(string name, Transform parent, float x = 0, float y = 0, float w = 100, float h = 30, params Type[] components)
    {
        GameObject obj = new GameObject(name, typeof(RectTransform));
        if (parent != null) obj.transform.SetParent(parent, false);
        RectTransform rect = (RectTransform)obj.transform;
        rect.anchoredPosition = new Vector2(x, y);
        rect.sizeDelta = new Vector2(w, h);
        foreach (Type t in components) obj.AddComponent(t);
        return obj;
    }

    public static Text Text(string name, Transform parent, string text = "")
    {
        Text t = Ui(name, parent).AddComponent<Text>();
        t.text = text;
        return t;
    }

    /// <summary>
    /// A button with an Image and a child Text, its click wired to onClick as in the inspector (a method of a
    /// component is kept with the object, so a prefab's copies keep it too).
    /// </summary>
    public static Button Button(string name, Transform parent, UnityAction onClick = null, string label = "")
    {
        GameObject obj = Ui(name, parent, 0, 0, 100, 30, typeof(Image));
        Button b = obj.AddComponent<Button>();
        Text(name + "Text", obj.transform, label);
        if (onClick != null && onClick.Target is UnityEngine.Object) UnityEventTools.AddPersistentListener(b.onClick, onClick);
        else if (onClick != null) b.onClick.AddListener(onClick);
        return b;
    }

    /// <summary>
    /// A prefab registered for Resources.Load under path: it is kept out of the scene (no messages), and
    /// build fills it before any copy is made.
    /// </summary>
    public static GameObject Prefab(string path, Action<GameObject> build, bool ui = false)
    {
        string name = path.Substring(path.LastIndexOf('/') + 1);
        GameObject obj = ui ? new GameObject(name, typeof(RectTransform)) : new GameObject(name);
        StandIn.RegisterAsset(path, obj);
        build?.Invoke(obj);
        return obj;
    }
}
