// Stand-in for the Unity engine's player loop: what the host calls to run frames, load scenes and
// make prefabs. Unity itself has no such class; the host (host/) drives the game through it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        public const float FrameTime = 1f / 60f;
        /// <summary>Exceptions the scripts threw; like Unity, the game goes on after each.</summary>
        public static readonly List<string> errors = new List<string>();
        public static bool quit;
        public static int frame;

        internal static List<GameObject> objects = new List<GameObject>();
        /// <summary>The scene's live objects, for the host to show.</summary>
        public static IEnumerable<GameObject> Objects => objects.Where(g => !g.destroyed).ToList();
        internal static List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static List<Coroutine> coroutines = new List<Coroutine>();
        internal static List<Repeat> invokes = new List<Repeat>();
        static List<(Object obj, float at)> doomed = new List<(Object, float)>();
        static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();
        static List<MonoBehaviour> asleep;
        internal static string pendingScene;

        internal class Repeat { public MonoBehaviour owner; public string method; public float next, rate; }

        /// <summary>Clears every object, the clock and the input, as a fresh start of the program.</summary>
        public static void Reset()
        {
            foreach (GameObject go in objects.ToList()) Remove(go);
            behaviours.Clear(); coroutines.Clear(); invokes.Clear(); doomed.Clear(); touching.Clear(); errors.Clear();
            pendingScene = null; quit = false; frame = 0;
            Time.time = Time.unscaledTime = 0; Time.timeScale = 1; Time.deltaTime = 0;
            Input.Feed();
        }

        /// <summary>A prefab root: outside the scene, never found nor run, only copied.</summary>
        public static GameObject Prefab(string name)
        {
            GameObject go = new GameObject(name);
            MakePrefab(go);
            return go;
        }

        internal static void MakePrefab(GameObject go)
        {
            foreach (GameObject g in go.Tree()) { g.prefab = true; objects.Remove(g); }
        }

        /// <summary>Unloads every object not kept by DontDestroyOnLoad and has the host build the scene.</summary>
        public static void Load(string scene)
        {
            pendingScene = null;
            foreach (GameObject go in objects.Where(g => g.transform.parent == null && !g.keep).ToList())
                Remove(go);
            asleep = new List<MonoBehaviour>();
            try { SceneManager.builder?.Invoke(scene); }
            finally
            {
                List<MonoBehaviour> woken = asleep;
                asleep = null;
                foreach (MonoBehaviour mb in woken) Created(mb);
            }
        }

        /// <summary>One frame: Start, physics, Update, coroutines, repeats, then destroys and a scene load.</summary>
        public static void Frame()
        {
            frame++;
            // Each frame advances game time by exactly FrameTime times timeScale, unlike Unity,
            // where deltaTime follows the real time the frame took.
            Time.deltaTime = FrameTime * Time.timeScale;
            Time.time += Time.deltaTime;
            Time.unscaledTime += FrameTime;
            StartDue();
            Physics();
            foreach (MonoBehaviour mb in behaviours.ToList())
                if (Live(mb) && mb.started) Call(mb, "Update");
            foreach (Coroutine c in coroutines.ToList())
            {
                if (c.done) continue;
                // A coroutine whose script is only disabled ends here too, unlike Unity, where
                // disabling a script leaves its running coroutines going.
                if (!Live(c.owner)) { c.done = true; continue; }
                if (c.steppedFrame < frame && (c.realtime ? Time.unscaledTime : Time.time) >= c.resumeAt) Step(c);
            }
            coroutines.RemoveAll(c => c.done);
            foreach (Repeat r in invokes.ToList())
            {
                for (int n = 0; Time.time >= r.next && n < 10 && invokes.Contains(r); n++)
                {
                    r.next += Math.Max(r.rate, 1e-4f);
                    if (Live(r.owner)) Call(r.owner, r.method);
                }
            }
            foreach (var d in doomed.Where(d => d.at <= Time.time).ToList())
            {
                doomed.Remove(d);
                if (d.obj is GameObject go) Remove(go);
                else if (d.obj is Component c && !c.destroyed) { c.destroyed = true; c.gameObject.components.Remove(c); }
            }
            Input.Feed();
            if (pendingScene != null) Load(pendingScene);
        }

        /// <summary>Runs the Start of every live script that has not started yet.</summary>
        public static void StartDue()
        {
            foreach (MonoBehaviour mb in behaviours.ToList())
                if (Live(mb) && !mb.started) { mb.started = true; Call(mb, "Start"); }
        }

        static bool Live(MonoBehaviour mb) => !mb.destroyed && mb.enabled && mb.gameObject.activeInHierarchy && !mb.gameObject.prefab;

        internal static void Destroy(Object obj, float t)
        {
            if (obj is GameObject go && go.prefab || obj is null) return;
            doomed.Add((obj, Time.time + t));
        }

        static void Remove(GameObject go)
        {
            if (go.destroyed) return;
            go.transform.SetParentLocal(null);
            foreach (GameObject g in go.Tree().ToList())
            {
                g.destroyed = true;
                foreach (Component c in g.components) c.destroyed = true;
                objects.Remove(g);
            }
            behaviours.RemoveAll(b => b.destroyed);
            invokes.RemoveAll(r => r.owner.destroyed);
            foreach (Coroutine c in coroutines.Where(c => c.owner.destroyed)) c.done = true;
        }

        /// <summary>Runs a coroutine to its next yield and notes when it may resume.</summary>
        internal static void Step(Coroutine c)
        {
            c.steppedFrame = frame;
            try
            {
                if (!c.routine.MoveNext()) { c.done = true; return; }
            }
            catch (Exception e) { c.done = true; Report(c.owner, e); return; }
            c.realtime = c.routine.Current is WaitForSecondsRealtime;
            // Any other yielded value, a nested coroutine included, resumes on the next frame,
            // unlike Unity, which waits for a yielded coroutine to finish.
            c.resumeAt = c.routine.Current is WaitForSeconds w ? Time.time + w.seconds
                : c.routine.Current is WaitForSecondsRealtime r ? Time.unscaledTime + r.waitTime : 0;
        }

        internal static void Created(MonoBehaviour mb)
        {
            if (mb.gameObject.prefab) return;
            if (asleep != null) { asleep.Add(mb); return; }
            behaviours.Add(mb);
            // OnEnable follows Awake even when the script's enabled flag is off, unlike Unity,
            // which calls OnEnable only for an enabled script; Activated below does the same for
            // OnEnable and OnDisable.
            if (mb.gameObject.activeInHierarchy) { mb.awoken = true; Call(mb, "Awake"); Call(mb, "OnEnable"); }
        }

        internal static void Wake(GameObject root)
        {
            foreach (GameObject g in root.Tree().ToList())
                foreach (MonoBehaviour mb in g.components.OfType<MonoBehaviour>().ToList()) Created(mb);
        }

        internal static void Activated(GameObject go, bool active)
        {
            foreach (GameObject g in go.Tree())
                foreach (MonoBehaviour mb in g.components.OfType<MonoBehaviour>())
                {
                    if (!behaviours.Contains(mb)) continue;
                    if (active && !mb.awoken) { mb.awoken = true; Call(mb, "Awake"); }
                    if (!active) foreach (Coroutine c in coroutines.Where(c => c.owner == (object)mb)) c.done = true;
                    Call(mb, active ? "OnEnable" : "OnDisable");
                }
        }

        /// <summary>Copies a prefab or scene object into the scene; references inside the copy point at the copy.</summary>
        internal static GameObject Clone(GameObject src)
        {
            var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            GameObject copy = CloneTree(src, null, map);
            foreach (Object made in map.Values)
            {
                if (!(made is Component c)) continue;
                // Every field, private and unserialized ones included, is pointed at the copy,
                // unlike Unity's Instantiate, which remaps references only in serialized fields.
                for (Type t = c.GetType(); t != typeof(Object); t = t.BaseType)
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (f.GetValue(c) is Object o && map.TryGetValue(o, out Object n)) f.SetValue(c, n);
            }
            return copy;
        }

        static GameObject CloneTree(GameObject src, Transform parent, Dictionary<Object, Object> map)
        {
            GameObject go = new GameObject(src.name) { tag = src.tag, activeSelf = src.activeSelf };
            map[src] = go;
            map[src.transform] = go.transform;
            go.transform.SetParentLocal(parent);
            go.transform.localPosition = src.transform.localPosition;
            go.transform.localRotation = src.transform.localRotation;
            go.transform.localScale = src.transform.localScale;
            foreach (Component c in src.components.Skip(1).Where(c => !c.destroyed))
            {
                Component n = c.Copy();
                n.gameObject = go;
                if (n is MonoBehaviour mb) { mb.awoken = false; mb.started = false; }
                go.components.Add(n);
                map[c] = n;
            }
            foreach (Transform child in src.transform.children.ToList())
                CloneTree(child.gameObject, go.transform, map);
            return go;
        }

        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        /// <summary>Calls a script's message method, public or private, as Unity does; throws are reported.</summary>
        internal static void Call(MonoBehaviour mb, string name, params object[] args)
        {
            Type type = mb.GetType();
            if (!methods.TryGetValue((type, name), out MethodInfo m))
            {
                for (Type t = type; m == null && t != typeof(MonoBehaviour); t = t.BaseType)
                    m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(x => x.Name == name && x.GetParameters().Length == args.Length);
                methods[(type, name)] = m;
            }
            if (m == null) return;
            try
            {
                object result = m.Invoke(mb, args);
                if (result is IEnumerator routine) mb.StartCoroutine(routine);
            }
            catch (TargetInvocationException e) { Report(mb, e.InnerException); }
        }

        static void Report(MonoBehaviour mb, Exception e)
        {
            string text = $"{mb.GetType().Name} on {mb.gameObject.name}: {e.GetType().Name}: {e.Message}";
            errors.Add(text + "\n" + e.StackTrace);
            Console.WriteLine("error: " + text);
        }

        /// <summary>
        /// Plain 2D physics: bodies move by their velocity; boxes that start to overlap, with a
        /// Rigidbody2D on one side, send OnTriggerEnter2D (either a trigger) or OnCollisionEnter2D.
        /// </summary>
        static void Physics()
        {
            foreach (GameObject go in objects.ToList())
            {
                Rigidbody2D rb = go.components.OfType<Rigidbody2D>().FirstOrDefault();
                // Bodies only move by their velocity, with no gravity, drag or push-apart on
                // contact, unlike Unity's Rigidbody2D, which falls under gravityScale and is
                // separated from the colliders it hits.
                if (rb != null && !rb.isKinematic && go.activeInHierarchy && !go.destroyed)
                    go.transform.position += (Vector3)(rb.velocity * Time.deltaTime);
            }
            var boxes = objects.Where(g => g.activeInHierarchy && !g.destroyed)
                .SelectMany(g => g.components.OfType<BoxCollider2D>()).Where(b => b.enabled && !b.destroyed).ToList();
            bool[] moving = boxes.Select(b => Body(b.gameObject) != null).ToArray();
            var now = new HashSet<(Collider2D, Collider2D)>();
            var enter = new List<(Collider2D, Collider2D)>();
            for (int i = 0; i < boxes.Count; i++)
                for (int j = i + 1; j < boxes.Count; j++)
                {
                    BoxCollider2D a = boxes[i], b = boxes[j];
                    if (!moving[i] && !moving[j] || !Overlap(a, b)) continue;
                    now.Add((a, b));
                    if (!touching.Contains((a, b))) enter.Add((a, b));
                }
            touching = now;
            // Only the Enter messages are sent, never OnTriggerStay2D, OnTriggerExit2D,
            // OnCollisionStay2D or OnCollisionExit2D, which Unity also sends.
            foreach (var (a, b) in enter)
            {
                bool trigger = a.isTrigger || b.isTrigger;
                Send(a, b, trigger);
                Send(b, a, trigger);
            }
            // A contact that the handlers ended (one moved the other out) is met anew next time.
            touching.RemoveWhere(p => p.Item1.destroyed || p.Item2.destroyed || !Overlap((BoxCollider2D)p.Item1, (BoxCollider2D)p.Item2));
        }

        static void Send(Collider2D self, Collider2D other, bool trigger)
        {
            if (self.destroyed || other.destroyed) return;
            object arg = trigger ? other : new Collision2D(other);
            foreach (MonoBehaviour mb in self.gameObject.components.OfType<MonoBehaviour>().ToList())
                if (Live(mb)) Call(mb, trigger ? "OnTriggerEnter2D" : "OnCollisionEnter2D", arg);
        }

        static Rigidbody2D Body(GameObject go)
        {
            for (Transform t = go.transform; t != null; t = t.parent)
            {
                Rigidbody2D rb = t.gameObject.components.OfType<Rigidbody2D>().FirstOrDefault();
                if (rb != null) return rb;
            }
            return null;
        }

        static bool Overlap(BoxCollider2D a, BoxCollider2D b)
        {
            Vector3 pa = a.transform.position, pb = b.transform.position;
            // Boxes are compared unrotated around transform.position with their raw size, so
            // unlike Unity the collider's offset and the object's scale and rotation are ignored.
            return Math.Abs(pa.x - pb.x) < (a.size.x + b.size.x) / 2 - 1e-3f
                && Math.Abs(pa.y - pb.y) < (a.size.y + b.size.y) / 2 - 1e-3f;
        }
    }
}
