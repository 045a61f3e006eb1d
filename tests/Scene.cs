using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Builds what a scene would hold and plays it as a player would.
static class Scene
{
    // A new scene with the main camera and the AudioManager; returns its effect source.
    public static AudioSource New()
    {
        Engine.Reset();
        var cam = Obj("Main Camera", tag: "MainCamera");
        cam.transform.position = new Vector3(0, 0, -10);
        cam.AddComponent<Camera>();
        var am = Obj("AudioManager").AddComponent<AudioManager>();
        am.effectSource = am.gameObject.AddComponent<AudioSource>();
        am.musicSource = am.gameObject.AddComponent<AudioSource>();
        return am.effectSource;
    }

    // An object at (x, y) with hidden children named name.0, name.1, ...
    public static GameObject Obj(string name, float x = 0, float y = 0, GameObject parent = null, string tag = "Untagged", int children = 0)
    {
        var go = new GameObject(name) { tag = tag };
        if (parent != null) go.transform.parent = parent.transform;
        go.transform.position = new Vector3(x, y);
        for (int i = 0; i < children; i++) Obj(name + "." + i, x, y, go).SetActive(false);
        return go;
    }

    public static T Add<T>(this GameObject go, bool enabled = true) where T : Behaviour, new()
    {
        var c = go.AddComponent<T>();
        c.enabled = enabled;
        return c;
    }

    public static GameObject Child(this GameObject go, int index) => go.transform.GetChild(index).gameObject;
    public static bool On<T>(this GameObject go) where T : Behaviour => go.GetComponent<T>().enabled;
    public static Sprite Sprite(this GameObject go) => go.GetComponent<SpriteRenderer>().sprite;
    public static AudioClip Clip(string name) => new AudioClip { name = name };
    public static AudioClip[] Clips(string name, int count)
    {
        var clips = new AudioClip[count];
        for (int i = 0; i < count; i++) clips[i] = Clip(name + i);
        return clips;
    }

    // A prefab, out of the scene, for Instantiate; its renderer takes the order an effect sets.
    public static GameObject Prefab(string name)
    {
        var go = Obj(name);
        go.AddComponent<SpriteRenderer>();
        Engine.Prefab(go);
        return go;
    }

    public static Sprite Sprite(string name) => new Sprite { name = name };
    public static Vector3 At(this GameObject go) => go.transform.position;
    public static Vector3 At(this Component c) => c.transform.position;

    public static void Tap(GameObject go)
    {
        Engine.MouseDown(go.At());
        Engine.Frame();
        Engine.MouseUp();
        Engine.Frame();
    }

    public static void Drag(GameObject go, Vector3 to)
    {
        Engine.MouseDown(go.At());
        Engine.Frame();
        Engine.MouseMove(to);
        Engine.Frame();
        Engine.MouseUp();
        Engine.Frame();
    }
}
