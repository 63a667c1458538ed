// Helpers the scene builders use to make objects in code, as a Unity scene would hold them.
using System;
using UnityEngine;

public static partial class Scenes
{
    /// <summary>The layer that touchManager's ray reaches in every scene.</summary>
    public const int TouchLayer = 11;
    static int slot;

    /// <summary>A plain object, with the named components added.</summary>
    public static GameObject Obj(string name, GameObject parent = null, string tag = null, params Type[] components)
    {
        var go = new GameObject(name);
        if (tag != null) go.tag = tag;
        if (parent != null) go.transform.SetParent(parent.transform, false);
        foreach (var t in components) go.AddComponent(t);
        return go;
    }

    public static T Add<T>(GameObject go, Action<T> set = null) where T : Component
    {
        var c = go.AddComponent<T>();
        set?.Invoke(c);
        return c;
    }

    /// <summary>A visible object with a renderer, a mesh whose four uvs start at 0, and its own material.</summary>
    public static GameObject Shown(string name, GameObject parent = null, string tag = null, params Type[] components)
    {
        var go = Obj(name, parent, tag);
        go.AddComponent<MeshRenderer>();
        go.AddComponent<MeshFilter>().sharedMesh.uv = new[] { new Vector2(0, 0), new Vector2(0.05f, 0), new Vector2(0, 1), new Vector2(0.05f, 1) };
        go.AddComponent<Animation>();
        foreach (var t in components) go.AddComponent(t);
        return go;
    }

    /// <summary>Something to touch: shown, with a box collider on the touch layer, set in its own place in front of the camera.</summary>
    public static GameObject Button(string name, GameObject parent, params Type[] components)
    {
        var go = Shown(name, parent, null, components);
        go.layer = TouchLayer;
        go.AddComponent<Collider>().size = new Vector3(0.8f, 0.8f, 0.2f);
        int n = slot++;
        go.transform.position = new Vector3(-8 + n % 17, 4 - n / 17 % 9, 0);
        return go;
    }

    /// <summary>Digit meshes s1..sN under a display.</summary>
    public static GameObject Digits(GameObject display, int count)
    {
        for (int i = 1; i <= count; i++) Shown("s" + i, display);
        return display;
    }

    /// <summary>A camera tagged MainCamera at the origin looking along z, with the touch router.</summary>
    public static GameObject TouchCamera(string name, GameObject parent = null)
    {
        var cam = Obj(name, parent, "MainCamera", typeof(Camera), typeof(AudioListener), typeof(touchManager));
        cam.transform.position = new Vector3(0, 0, -10);
        return cam;
    }

    public static GameObject Prefab(GameObject go) => Engine.Prefab(go);
}
