// Stand-in for Unity's player loop (not Unity's code): lifecycle messages found by name, Invoke in
// game time, Instantiate, trigger overlaps, fixed 1/50 s frames and the deferred Application.LoadLevel.
// Engine itself is stand-in-only API, used by the player (player/) and the tests.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        const float Frame = 0.02f;
        public static Action<int> Build;   // the host's scene builder, called with the scene index
        public static int errors;          // exceptions thrown by the scripts, printed as they happen
        internal static double clock;      // game time in seconds, kept exact for Invoke
        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<Call> invokes = new List<Call>();
        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        internal class Call
        {
            public MonoBehaviour target;
            public string method;
            public double due;
        }

        public static IEnumerable<GameObject> Objects { get { return objects; } }

        public static void Load(int index)
        {
            Application.loadedLevel = index;
            foreach (GameObject go in objects.Where(o => o.transform.parent == null && !o.kept).ToArray())
                Destroy(go);
            touching.Clear();
            Build(index);
        }

        public static void Run(float seconds)
        {
            for (int i = 0; i < Math.Round(seconds / Frame) && !Application.quit; i++)
                Step();
        }

        // One frame; true when it ended by loading a scene.
        public static bool Step()
        {
            // Every frame lasts a fixed 0.02 s of game time scaled by timeScale, unlike Unity,
            // where deltaTime is the measured time of the last frame.
            Time.deltaTime = Frame * Time.timeScale;
            clock += 0.02 * Time.timeScale;
            for (List<MonoBehaviour> fresh; (fresh = Live().Where(b => !b.started).ToList()).Count > 0;)
                foreach (MonoBehaviour b in fresh.Where(b => b.gameObject.activeInHierarchy))
                {
                    b.started = true;
                    Send(b, "Start");
                }
            if (Time.timeScale > 0)
            {
                // FixedUpdate and the physics step run exactly once per frame here, while Unity
                // runs them zero or more times per frame as real time allows.
                Each("FixedUpdate");
                Physics();
            }
            Each("Update");
            List<Call> due = invokes.Where(c => c.due <= clock + 1e-6).OrderBy(c => c.due).ToList();
            invokes.RemoveAll(due.Contains);
            foreach (Call c in due.Where(c => !c.target.gameObject.destroyed))
                Send(c.target, c.method);
            Input.EndFrame();
            int level = Application.pending;
            Application.pending = -1;
            if (level >= 0)
                Load(level);
            return level >= 0;
        }

        static List<MonoBehaviour> Live()
        {
            return objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
        }

        static void Each(string message)
        {
            foreach (MonoBehaviour b in Live())
                if (b.started && b.gameObject.activeInHierarchy)
                    Send(b, message);
        }

        static void Physics()
        {
            foreach (Rigidbody rb in objects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<Rigidbody>()).Where(r => r != null))
            {
                if (rb.useGravity)
                    rb.velocity.y -= 9.81f * Frame;
                // Bodies move by their velocity alone, with no drag, rotation or collision
                // response, so unlike Unity's physics, solid colliders pass through one another.
                rb.transform.position = rb.transform.position + rb.velocity * Frame;
            }
            List<Collider> cols = objects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<Collider>()).Where(c => c != null).ToList();
            HashSet<(Collider, Collider)> last = touching;
            touching = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < cols.Count; i++)
                for (int j = i + 1; j < cols.Count; j++)
                {
                    Collider a = cols[i], b = cols[j];
                    // Unlike Unity, a trigger pair needs no Rigidbody on either object, and only
                    // OnTriggerEnter is sent: there is no OnTriggerStay or OnTriggerExit.
                    if (!(a.isTrigger || b.isTrigger) || !a.gameObject.activeInHierarchy || !b.gameObject.activeInHierarchy || !a.Overlaps(b))
                        continue;
                    touching.Add((a, b));
                    if (last.Contains((a, b)))
                        continue;
                    foreach (MonoBehaviour m in a.gameObject.components.OfType<MonoBehaviour>().ToList())
                        Send(m, "OnTriggerEnter", b);
                    foreach (MonoBehaviour m in b.gameObject.components.OfType<MonoBehaviour>().ToList())
                        Send(m, "OnTriggerEnter", a);
                }
        }

        internal static void Send(MonoBehaviour b, string message, params object[] args)
        {
            if (!methods.TryGetValue((b.GetType(), message), out MethodInfo m))
                methods[(b.GetType(), message)] = m = b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (m == null)
                return;
            try
            {
                m.Invoke(b, m.GetParameters().Length == 0 ? null : args);
            }
            catch (TargetInvocationException e)
            {
                errors++;
                Console.WriteLine("Exception in " + b.GetType().Name + "." + message + ": " + e.InnerException);
            }
        }

        // Awake the first time, then OnEnable, for each script of go and its active children;
        // or OnDisable, and go's overlaps end, so that it enters again when it comes back.
        internal static void Switch(GameObject go, bool on)
        {
            if (!on)
                touching.RemoveWhere(p => p.Item1.gameObject == go || p.Item2.gameObject == go);
            foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToList())
                if (on)
                    Wake(b);
                else if (b.live)
                {
                    b.live = false;
                    Send(b, "OnDisable");
                }
            foreach (Transform child in go.transform.children.ToList())
                if (child.gameObject.active)
                    Switch(child.gameObject, on);
        }

        internal static void Wake(MonoBehaviour b)
        {
            if (!b.awake)
            {
                b.awake = true;
                Send(b, "Awake");
            }
            if (b.live || !b.gameObject.activeInHierarchy)
                return;
            b.live = true;
            Send(b, "OnEnable");
        }

        internal static void Destroy(GameObject go)
        {
            if (go.activeInHierarchy)
                Switch(go, false);
            go.transform.parent?.children.Remove(go.transform);
            foreach (GameObject o in Tree(go).ToList())
            {
                o.destroyed = true;
                objects.Remove(o);
            }
            invokes.RemoveAll(c => c.target.gameObject.destroyed);
        }

        static IEnumerable<GameObject> Tree(GameObject go)
        {
            return new[] { go }.Concat(go.transform.children.SelectMany(c => Tree(c.gameObject)));
        }

        // Copies go, its children and their components; a field that points inside go points to the copy's part.
        internal static GameObject Copy(GameObject original)
        {
            var map = new Dictionary<Object, Object>();
            GameObject root = Clone(original, null, map);
            foreach (Component c in map.Values.OfType<Component>().Where(c => !(c is Transform)))
            {
                for (Type t = c.GetType(); t != typeof(Component); t = t.BaseType)
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (f.GetValue(c) is Object v && map.TryGetValue(v, out Object mine))
                            f.SetValue(c, mine);
                if (c is Renderer r)
                    r.material = new Material { color = r.material.color };
            }
            if (root.active)
                Switch(root, true);
            return root;
        }

        static GameObject Clone(GameObject o, Transform parent, Dictionary<Object, Object> map)
        {
            var g = new GameObject(o.name) { tag = o.tag, layer = o.layer, active = o.active };
            map[o] = g;
            map[o.transform] = g.transform;
            g.transform.rotation = o.transform.rotation;
            if (parent == null)
                g.transform.local = o.transform.position;
            else
            {
                g.transform.local = o.transform.local;
                g.transform.up = parent;
                parent.children.Add(g.transform);
            }
            foreach (Component c in o.components)
            {
                var k = (Component)c.Clone();
                k.gameObject = g;
                if (k is MonoBehaviour b)
                    b.awake = b.live = b.started = false;
                g.components.Add(k);
                map[c] = k;
            }
            foreach (Transform child in o.transform.children)
                Clone(child.gameObject, g.transform, map);
            return g;
        }
    }
}
