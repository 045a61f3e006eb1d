// Stand-in for the Unity player loop. Not Unity API: the host's side (the example, the tests) builds
// objects in code and drives frames, mouse and keys through Engine, as Unity would with a scene.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public const float FrameTime = 1 / 60f;

        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<Component> components = new List<Component>();
        internal static List<Invocation> invokes = new List<Invocation>();
        static List<GameObject> prefabs = new List<GameObject>();
        static List<Routine> routines = new List<Routine>();
        static List<(Collider2D a, Collider2D b)> overlaps = new List<(Collider2D, Collider2D)>();
        static Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
        static double time;
        static long frame;
        static bool inFrame, mouseDown, mouseUp;
        static Vector3 mouseWorld;
        static GameObject pressed;

        internal class Invocation
        {
            public MonoBehaviour owner;
            public string name;
            public double at;
            public float repeat;
            public Invocation(MonoBehaviour owner, string name, float delay, float repeat)
            {
                this.owner = owner; this.name = name; this.repeat = repeat; at = time + delay;
            }
        }

        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator steps;
            public long frame;
            public double until;
        }

        // One frame: pending Awakes, pending Starts, mouse events, Update, coroutines and invokes
        // that are due, triggers; then time advances.
        public static void Frame()
        {
            inFrame = true;
            frame++;
            (Input.pressed, Input.pending) = (Input.pending, Input.pressed);
            RunAwakes();
            foreach (var mb in Behaviours())
                if (mb.awoken && !mb.started && Live(mb)) { mb.started = true; Call(mb, "Start"); }
            MouseEvents();
            foreach (var mb in Behaviours())
                if (mb.started && Live(mb)) Call(mb, "Update");
            foreach (var r in routines.ToList())
            {
                if (!routines.Contains(r)) continue;
                if (Due(r) && !Step(r)) routines.Remove(r);
            }
            foreach (var i in invokes.ToList())
            {
                if (!invokes.Contains(i) || time < i.at - 1e-6) continue;
                if (i.repeat > 0) i.at += i.repeat; else invokes.Remove(i);
                Call(i.owner, i.name);
            }
            Triggers();
            // Each frame adds a fixed 1/60 s scaled by timeScale; in Unity the frame time follows
            // the real clock.
            time += FrameTime * Time.timeScale;
            Input.pressed.Clear();
            inFrame = false;
        }

        public static void Run(float seconds)
        {
            for (int n = (int)Math.Round(seconds / FrameTime); n > 0; n--) Frame();
        }

        public static void MouseDown(Vector3 world)
        {
            MouseMove(world);
            mouseDown = true;
        }

        public static void MouseMove(Vector3 world)
        {
            mouseWorld = world;
            var cam = Camera.main;
            Input.mousePosition = cam == null ? world : cam.WorldToScreenPoint(world);
        }

        public static void MouseUp() => mouseUp = true;

        public static void KeyDown(KeyCode key) => Input.pending.Add(key);

        public static void Prefab(GameObject go)
        {
            foreach (var o in Tree(go))
            {
                o.inScene = false;
                objects.Remove(o);
                components.RemoveAll(c => c.gameObject == o);
            }
            prefabs.Add(go);
        }

        public static void Reset()
        {
            foreach (var o in objects.Concat(prefabs.SelectMany(Tree)).ToList()) Kill(o);
            objects.Clear(); components.Clear(); prefabs.Clear();
            routines.Clear(); invokes.Clear(); overlaps.Clear();
            Input.pressed.Clear(); Input.pending.Clear();
            mouseDown = mouseUp = false;
            pressed = null;
            time = 0;
            frame = 0;
            Time.timeScale = 1;
            PlayerPrefs.ints.Clear();
            AudioListener.pause = false;
        }

        static IEnumerable<GameObject> Tree(GameObject go) =>
            new[] { go }.Concat(go.transform.children.SelectMany(c => Tree(c.gameObject)));

        static List<MonoBehaviour> Behaviours() => components.OfType<MonoBehaviour>().ToList();

        static bool Live(Behaviour b) => !b.destroyed && b.enabled && b.gameObject.activeInHierarchy;

        // Awake: at once during a frame, else at the start of the next; on an inactive object, once it is active.
        internal static void RunAwakes()
        {
            // Outside a frame this returns without calling anything, so Awake waits for the next
            // Frame; Unity calls Awake at once when an active object gets a component or is
            // instantiated.
            if (!inFrame) return;
            foreach (var mb in Behaviours())
                if (!mb.awoken && !mb.destroyed && mb.gameObject.activeInHierarchy) { mb.awoken = true; Call(mb, "Awake"); }
        }

        // A message found by name on the behaviour; one that returns IEnumerator runs as a coroutine.
        internal static void Call(MonoBehaviour mb, string name, params object[] args)
        {
            var key = (mb.GetType(), name, args.Length);
            if (!methods.TryGetValue(key, out var m))
            {
                for (var t = mb.GetType(); m == null && t != null; t = t.BaseType)
                    m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(x => x.Name == name && x.GetParameters().Length == args.Length);
                methods[key] = m;
            }
            if (m == null) return;
            try
            {
                if (m.Invoke(mb, args) is IEnumerator steps) StartCoroutine(mb, steps);
            }
            catch (TargetInvocationException e) { Console.Error.WriteLine(e.InnerException); }
        }

        static void Send(GameObject go, string name, params object[] args)
        {
            foreach (var mb in go.components.OfType<MonoBehaviour>().ToList())
                if (!mb.destroyed && go.activeInHierarchy) Call(mb, name, args);
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator steps)
        {
            if (owner.destroyed || !owner.gameObject.activeInHierarchy) return;
            var r = new Routine { owner = owner, steps = steps };
            if (Step(r)) routines.Add(r);
        }

        // Runs a coroutine to its next yield; false when it has ended.
        static bool Step(Routine r)
        {
            try
            {
                if (!r.steps.MoveNext()) return false;
            }
            catch (Exception e) { Console.Error.WriteLine(e); return false; }
            r.frame = frame;
            if (r.steps.Current is WaitForSeconds w) r.until = time + w.seconds;
            return true;
        }

        static bool Due(Routine r) => r.steps.Current switch
        {
            WaitForSeconds _ => time >= r.until - 1e-6,
            WWW www => www.isDone && frame > r.frame,
            _ => frame > r.frame,
        };

        internal static void Destroy(Object obj)
        {
            if (obj == null) return;
            if (obj is GameObject go)
            {
                go.transform.parent?.children.Remove(go.transform);
                foreach (var o in Tree(go).ToList()) Kill(o);
            }
            else if (obj is Component c)
            {
                c.destroyed = true;
                c.gameObject.components.Remove(c);
                components.Remove(c);
            }
            else obj.destroyed = true;
            routines.RemoveAll(r => r.owner.destroyed);
            invokes.RemoveAll(i => i.owner.destroyed);
            EndOverlaps(col => col.destroyed);
        }

        static void Kill(GameObject go)
        {
            go.destroyed = true;
            objects.Remove(go);
            foreach (var c in go.components) { c.destroyed = true; components.Remove(c); }
        }

        internal static void Deactivated(GameObject go)
        {
            routines.RemoveAll(r => !r.owner.gameObject.activeInHierarchy);
            EndOverlaps(c => !c.gameObject.activeInHierarchy);
        }

        internal static void EndOverlaps(Predicate<Collider2D> ended) => overlaps.RemoveAll(o => ended(o.a) || ended(o.b));

        // The topmost (last created) live collider under the mouse gets OnMouseDown; that object gets OnMouseUp.
        static void MouseEvents()
        {
            if (mouseDown)
            {
                mouseDown = false;
                // The hit test is a 1 x 1 square around each collider's position, whatever its
                // shape or size; Unity tests the mouse ray against the collider itself.
                pressed = components.OfType<Collider2D>().LastOrDefault(c => Live(c)
                    && Math.Abs(c.transform.position.x - mouseWorld.x) <= 0.5f
                    && Math.Abs(c.transform.position.y - mouseWorld.y) <= 0.5f)?.gameObject;
                if (pressed != null) Send(pressed, "OnMouseDown");
            }
            if (mouseUp)
            {
                mouseUp = false;
                if (pressed != null) Send(pressed, "OnMouseUp");
                pressed = null;
            }
        }

        // Every collider is a 1 x 1 square around its object; a pair that starts to overlap enters.
        static void Triggers()
        {
            // Pairs that stop touching are dropped with no message, so they can enter again later;
            // Unity sends OnTriggerExit2D when such contact ends.
            overlaps.RemoveAll(o => !Touch(o.a, o.b));
            var live = components.OfType<Collider2D>().Where(Live).ToList();
            for (int i = 0; i < live.Count; i++)
                for (int j = i + 1; j < live.Count; j++)
                {
                    var a = live[i];
                    var b = live[j];
                    // Any two live colliders within 1 unit on both axes enter, unless one is under
                    // the other in the hierarchy; Unity needs a trigger collider and a
                    // Rigidbody2D, and uses the real shapes.
                    if (!Live(a) || !Live(b) || !Touch(a, b) || Inside(a, b) || Inside(b, a)
                        || overlaps.Contains((a, b)) || overlaps.Contains((b, a))) continue;
                    overlaps.Add((a, b));
                    Send(a.gameObject, "OnTriggerEnter2D", b);
                    Send(b.gameObject, "OnTriggerEnter2D", a);
                }
        }

        static bool Touch(Collider2D a, Collider2D b)
        {
            var d = a.transform.position - b.transform.position;
            return Math.Abs(d.x) < 1 && Math.Abs(d.y) < 1;
        }

        static bool Inside(Collider2D a, Collider2D b)
        {
            for (var t = b.transform; t != null; t = t.parent)
                if (t == a.transform) return true;
            return false;
        }
    }
}
