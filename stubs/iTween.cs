// Small working replacement for the iTween tweening plug-in, written from the scripts' calls:
// MoveTo, RotateTo and ScaleTo with "position" / "rotation" / "scale", "time", "easetype", "oncomplete".
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType { linear, easeInOutExpo }

    enum Kind { Move, Rotate, Scale }

    Kind kind;
    Hashtable args;
    Vector3 from, to;
    float time;
    double elapsed;
    bool running;

    public static Hashtable Hash(params object[] args)
    {
        var table = new Hashtable();
        for (int i = 0; i < args.Length; i += 2) table[args[i]] = args[i + 1];
        return table;
    }

    public static void MoveTo(GameObject target, Vector3 position, float time) => MoveTo(target, Hash("position", position, "time", time));
    public static void MoveTo(GameObject target, Hashtable args) => Launch(target, Kind.Move, "position", args);
    public static void RotateTo(GameObject target, Hashtable args) => Launch(target, Kind.Rotate, "rotation", args);
    public static void ScaleTo(GameObject target, Hashtable args) => Launch(target, Kind.Scale, "scale", args);

    // A tween of the same kind replaces the running one, unless that one has exactly the same arguments.
    static void Launch(GameObject target, Kind kind, string key, Hashtable args)
    {
        foreach (var running in target.GetComponents<iTween>())
        {
            if (running.kind != kind) continue;
            if (Same(running.args, args)) return;
            Destroy(running);
        }
        var tween = target.AddComponent<iTween>();
        tween.kind = kind;
        tween.args = args;
        tween.to = (Vector3)args[key];
        tween.time = Convert.ToSingle(args["time"]);
    }

    static bool Same(Hashtable a, Hashtable b)
    {
        if (a.Count != b.Count) return false;
        foreach (DictionaryEntry e in a)
            if (!b.ContainsKey(e.Key) || !Equals(e.Value, b[e.Key])) return false;
        return true;
    }

    Vector3 Value
    {
        get => kind == Kind.Move ? transform.position : kind == Kind.Rotate ? transform.rotation.eulerAngles : transform.localScale;
        set
        {
            if (kind == Kind.Move) transform.position = value;
            else if (kind == Kind.Rotate) transform.rotation = Quaternion.Euler(value);
            else transform.localScale = value;
        }
    }

    void Update()
    {
        if (!running) { from = Value; running = true; }
        elapsed += Time.deltaTime;
        if (elapsed >= time - 1e-5)
        {
            Value = to;
            Destroy(this);
            if (args["oncomplete"] is string message) gameObject.SendMessage(message);
            return;
        }
        // Angles are blended as plain numbers, so a turn from 350 to 10 sweeps back through 340
        // degrees, unlike iTween, which takes the shorter way.
        Value = from + (to - from) * Ease((float)(elapsed / time));
    }

    float Ease(float t)
    {
        // A missing "easetype" gives linear motion here, while iTween defaults to easeOutExpo.
        if (!(args["easetype"] is EaseType.easeInOutExpo)) return t;
        return t < 0.5f ? 0.5f * MathF.Pow(2, 20 * t - 10) : 1 - 0.5f * MathF.Pow(2, -20 * t + 10);
    }
}
