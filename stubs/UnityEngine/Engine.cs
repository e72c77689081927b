// A stand-in for the Unity engine, not the engine: the scene, the frame, messages, coroutines,
// destruction and trigger contacts, done plainly.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>Stand-in only: what the host calls to load objects and run frames.</summary>
    public static class Engine
    {
        internal class Routine { public MonoBehaviour owner; public IEnumerator body; public int frame; public float at; }

        static readonly List<GameObject> scene = new List<GameObject>();
        static readonly List<Routine> routines = new List<Routine>();
        static readonly List<(GameObject obj, float at)> doomed = new List<(GameObject, float)>();
        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        /// <summary>Errors logged so far, as Unity's console would show them.</summary>
        public static int errors;

        /// <summary>Clears the scene and the engine's state, as a new start of the program.</summary>
        public static void Reset()
        {
            foreach (var g in scene) g.destroyed = true;
            scene.Clear();
            routines.Clear();
            doomed.Clear();
            touching.Clear();
            errors = 0;
            Time.frameCount = 0;
            Time.time = 0;
            Input.Clear();
            GUI.Clear();
            GUI.drags.Clear();
            Screen.SetResolution(800, 600, false);
            Screen.showCursor = true;
            AudioListener.volume = 1;
            Application.hasQuit = false;
            PlayerPrefs.Reload();
        }

        /// <summary>Places a prefab itself in the scene, as a loaded scene holds it.</summary>
        public static GameObject Load(GameObject prefab)
        {
            Enter(prefab);
            return prefab;
        }

        /// <summary>Presses and releases the mouse on an object.</summary>
        public static void Click(GameObject obj)
        {
            Send(obj, "OnMouseDown");
            Send(obj, "OnMouseUp");
            Send(obj, "OnMouseUpAsButton");
        }

        /// <summary>One frame of 1/60 s: Start, Update, coroutines, triggers, OnGUI, destruction.</summary>
        public static void Frame()
        {
            Time.time = ++Time.frameCount / 60f;
            var now = Live().ToList();
            foreach (var c in now.SelectMany(g => g.components).OfType<MonoBehaviour>().ToList())
                if (!c.started && Alive(c)) { c.started = true; Call(c, "Start"); }
            foreach (var c in now.SelectMany(g => g.components).ToList())
                if (Alive(c)) Call(c, "Update");
            foreach (var r in routines.ToList())
                if (!Alive(r.owner)) routines.Remove(r);
                else if (r.frame <= Time.frameCount && r.at <= Time.time + 1e-4f && routines.Contains(r)) Step(r);
            Triggers();
            GUI.Clear();
            foreach (var c in LiveComponents().ToList())
                if (Alive(c)) { GUI.matrix = Matrix4x4.identity; Call(c, "OnGUI"); }
            GUI.drags.Clear();
            foreach (var d in doomed.ToList())
                if (d.at <= Time.time + 1e-4f) { doomed.Remove(d); Kill(d.obj); }
        }

        internal static IEnumerable<GameObject> Live() => scene.Where(g => g.activeSelf && !g.destroyed);
        internal static IEnumerable<Component> LiveComponents() => Live().SelectMany(g => g.components);
        internal static List<Collider> Colliders() => LiveComponents().OfType<Collider>().ToList();
        static bool Alive(Component c) => c.gameObject.inScene && c.gameObject.activeSelf && !c.gameObject.destroyed;
        static IEnumerable<GameObject> Tree(GameObject g) => new[] { g }.Concat(g.transform.children.ToList().SelectMany(t => Tree(t.gameObject)));

        internal static void Error(object message)
        {
            errors++;
            Console.Error.WriteLine("Error: " + message);
        }

        static void Enter(GameObject root)
        {
            var all = Tree(root).ToList();
            foreach (var g in all) { g.inScene = true; scene.Add(g); }
            foreach (var g in all) Wake(g, g.components.ToArray());
        }

        internal static void Wake(GameObject g, params Component[] added)
        {
            foreach (var c in added) Call(c, "Awake");
            if (g.activeSelf) foreach (var c in added) Call(c, "OnEnable");
        }

        internal static GameObject Copy(GameObject original, Vector3? position, Quaternion rotation)
        {
            var copy = Clone(original, null);
            copy.name = original.name + "(Clone)";
            if (position.HasValue) { copy.transform.localPosition = position.Value; copy.transform.localRotation = rotation; }
            Enter(copy);
            return copy;
        }

        static GameObject Clone(GameObject original, Transform parent)
        {
            var g = new GameObject(original.name) { tag = original.tag, activeSelf = original.activeSelf };
            Transform from = original.transform, to = g.transform;
            to.localPosition = from.localPosition;
            to.localRotation = from.localRotation;
            to.localScale = from.localScale;
            if (parent) { to.up = parent; parent.children.Add(to); }
            foreach (var c in original.components)
            {
                var k = c.Copy();
                k.gameObject = g;
                g.components.Add(k);
            }
            foreach (var t in from.children) Clone(t.gameObject, to);
            return g;
        }

        internal static void Destroy(GameObject obj, float t)
        {
            if (obj) doomed.Add((obj, Time.time + t));
        }

        static void Kill(GameObject root)
        {
            if (root.destroyed) return;
            var all = Tree(root).ToList();
            foreach (var g in all) Send(g, "OnDestroy");
            root.transform.up?.children.Remove(root.transform);
            root.transform.up = null;
            foreach (var g in all)
            {
                g.destroyed = true;
                foreach (var c in g.components) c.destroyed = true;
                scene.Remove(g);
            }
            StopRoutines(r => r.owner.destroyed);
        }

        /// <summary>Finds a message by name, public or not, on the component's class or its bases.</summary>
        static MethodInfo Method(Type type, string name)
        {
            if (methods.TryGetValue((type, name), out var m)) return m;
            for (var t = type; m == null && t != typeof(MonoBehaviour); t = t.BaseType)
                m = t.GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(x => x.Name == name && x.GetParameters().Length < 2);
            return methods[(type, name)] = m;
        }

        static bool Call(Component c, string name, object arg = null)
        {
            var m = c is MonoBehaviour ? Method(c.GetType(), name) : null;
            if (m == null) return false;
            try
            {
                var result = m.Invoke(c, m.GetParameters().Length == 0 ? null : new[] { arg });
                if (result is IEnumerator e) ((MonoBehaviour)c).StartCoroutine(e);
            }
            catch (TargetInvocationException x) { Error(x.InnerException); }
            return true;
        }

        internal static bool Send(GameObject g, string name, object arg = null)
        {
            var any = false;
            foreach (var c in g.components.ToArray()) any |= Call(c, name, arg);
            return any;
        }

        internal static Coroutine StartRoutine(MonoBehaviour owner, IEnumerator body)
        {
            var r = new Routine { owner = owner, body = body };
            routines.Add(r);
            Step(r);
            return new Coroutine();
        }

        internal static void StopRoutines(Predicate<Routine> which) => routines.RemoveAll(which);

        static void Step(Routine r)
        {
            bool more;
            try { more = r.body.MoveNext(); }
            catch (Exception x) { Error(x); more = false; }
            if (!more) { routines.Remove(r); return; }
            r.frame = Time.frameCount + 1;
            // Only WaitForSeconds is waited on here; any other yielded value, a Coroutine
            // included, resumes the next frame, while Unity waits for a yielded Coroutine to
            // finish.
            r.at = r.body.Current is WaitForSeconds w ? Time.time + w.seconds : 0;
        }

        /// <summary>Colliders that start to overlap, one of them a trigger, each get OnTriggerEnter(the other).</summary>
        static void Triggers()
        {
            // Only OnTriggerEnter is sent here, never OnTriggerStay or OnTriggerExit, and no
            // Rigidbody is needed; Unity needs one on either object and sends all three.
            var all = Colliders();
            var now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < all.Count; i++)
                for (int j = i + 1; j < all.Count; j++)
                    if ((all[i].isTrigger || all[j].isTrigger) && all[i].Overlaps(all[j])) now.Add((all[i], all[j]));
            foreach (var (a, b) in now)
                if (!touching.Contains((a, b))) { Send(a.gameObject, "OnTriggerEnter", b); Send(b.gameObject, "OnTriggerEnter", a); }
            touching = now;
        }
    }

    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class Coroutine { }

    public static class Time
    {
        public static float time { get; internal set; }
        public static int frameCount { get; internal set; }
        /// <summary>
        /// A fixed 1/60 s here, unlike Unity, where deltaTime is the measured length of the last
        /// frame.
        /// </summary>
        public static float deltaTime => 1 / 60f;
    }

    public static class Physics
    {
        public static bool Raycast(Vector3 origin, Vector3 direction, float distance) => Nearest(origin, direction, distance) != null;

        /// <summary>The nearest active collider on the ray within the distance, leaving out those that hold the origin.</summary>
        internal static Collider Nearest(Vector3 origin, Vector3 direction, float distance)
        {
            Collider best = null;
            foreach (var c in Engine.Colliders())
                if (!c.Holds(origin) && c.Hit(origin, direction.normalized) is float t && t <= distance) { best = c; distance = t; }
            return best;
        }
    }
}
