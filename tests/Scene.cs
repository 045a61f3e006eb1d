using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Builds what a scene would hold and plays it as a player would.
static class Scene
{
    // A new scene with the main camera and the AudioManager; returns its effect source.
    public static AudioSource New()
    {
        // The engine is reset first so no object from an earlier test remains.
        Engine.Reset();
        // The MainCamera tag is what lets Camera.main find this camera.
        var cam = Obj("Main Camera", tag: "MainCamera");
        // At z -10 the camera sits in front of objects placed at z 0.
        cam.transform.position = new Vector3(0, 0, -10);
        cam.AddComponent<Camera>();
        var am = Obj("AudioManager").AddComponent<AudioManager>();
        am.effectSource = am.gameObject.AddComponent<AudioSource>();
        // Both sources share one object; New hands back the effect source.
        am.musicSource = am.gameObject.AddComponent<AudioSource>();
        return am.effectSource;
    }

    // An object at (x, y) with hidden children named name.0, name.1, ...
    public static GameObject Obj(string name, float x = 0, float y = 0, GameObject parent = null, string tag = "Untagged", int children = 0)
    {
        var go = new GameObject(name) { tag = tag };
        // The parent is set before the position, so x and y are world coordinates.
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

    // Sets each unset public GameObject, AudioClip(s) and Sprite field as the Inspector would:
    // a hidden object far from the rest, clips or a sprite, named after the field.
    public static T Fill<T>(this T mb) where T : MonoBehaviour
    {
        foreach (var f in typeof(T).GetFields(BindingFlags.Instance | BindingFlags.Public))
        {
            // Fields the test has already set are kept.
            if (f.GetValue(mb) != null) continue;
            if (f.FieldType == typeof(AudioClip)) f.SetValue(mb, Clip(f.Name));
            else if (f.FieldType == typeof(AudioClip[])) f.SetValue(mb, Clips(f.Name, 5));
            else if (f.FieldType == typeof(Sprite)) f.SetValue(mb, Sprite(f.Name));
            else if (f.FieldType == typeof(GameObject))
            {
                // At (20, 20), hidden, it stays clear of taps and drags near the pieces.
                var go = Obj(f.Name, 20, 20);
                go.SetActive(false);
                f.SetValue(mb, go);
            }
        }
        return mb;
    }

    // A piece carried by Dragable: hint child 0 (shown or not), a CircleCollider2D, the next hint while held.
    public static GameObject Piece(string name, float x, float y, bool hint, GameObject banTayNext)
    {
        var go = Obj(name, x, y, children: 1);
        go.Child(0).SetActive(hint);
        go.AddComponent<SpriteRenderer>();
        // The collider starts disabled.
        go.Add<CircleCollider2D>(false);
        go.AddComponent<Dragable>().banTayNext = banTayNext;
        return go;
    }

    // The ads stand-in's banner, which MyAdsManager keeps in a private static field.
    public static GoogleMobileAds.Api.BannerView Banner() => (GoogleMobileAds.Api.BannerView)typeof(MyAdsManager)
        .GetField("bannerView", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);

    // A file:// address of a file that holds the text, as a server's answer.
    public static string Served(string text)
    {
        var path = System.IO.Path.GetTempFileName();
        System.IO.File.WriteAllText(path, text);
        return new System.Uri(path).AbsoluteUri;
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
    public static GameObject Prefab(string name, string tag = "Untagged")
    {
        var go = Obj(name, tag: tag);
        go.Add<BoxCollider2D>();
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
