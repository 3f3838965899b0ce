// Stand-in for Unity's scene objects (not Unity's code): Object, GameObject, Component, Transform
// and MonoBehaviour, with only the members that the Dream Racers scripts, the player and the tests call.
// Lifecycle messages and Instantiate are carried out by Engine (Engine.cs).
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        public static implicit operator bool(Object o)
        {
            return o != null && !o.destroyed;
        }

        internal Object Clone()
        {
            return (Object)MemberwiseClone();
        }

        public static GameObject Instantiate(GameObject original)
        {
            return Engine.Copy(original);
        }

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            // Unlike Unity, the copy's Awake and OnEnable have already run at the original's
            // position by the time position and rotation are set here.
            GameObject copy = Engine.Copy(original);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return copy;
        }

        public static void Destroy(GameObject go)
        {
            // Unlike Unity, which destroys at the end of the frame, the object and its children
            // are disabled and removed at once, so later code in the same frame no longer finds
            // them.
            Engine.Destroy(go);
        }

        public static void DontDestroyOnLoad(GameObject go)
        {
            go.kept = true;
        }
    }

    public sealed class GameObject : Object
    {
        public string tag = "Untagged";
        public int layer;
        public readonly Transform transform;
        internal readonly List<Component> components = new List<Component>();
        internal bool active = true, kept;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            Engine.objects.Add(this);
        }

        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return active; } }

        public bool activeInHierarchy
        {
            get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public T GetComponent<T>() where T : class
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T { gameObject = this };
            components.Add(c);
            if (c is MonoBehaviour b && activeInHierarchy)
                Engine.Wake(b);
            return c;
        }

        public void SetActive(bool value)
        {
            if (value == active || destroyed)
                return;
            bool was = activeInHierarchy;
            active = value;
            if (activeInHierarchy != was)
                Engine.Switch(this, !was);
        }

        public static GameObject Find(string name)
        {
            return Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public string tag { get { return gameObject.tag; } }

        public T GetComponent<T>() where T : class
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool awake, live, started;

        public void Invoke(string methodName, float time)
        {
            Engine.invokes.Add(new Engine.Call { target = this, method = methodName, due = Engine.clock + time });
        }
    }

    // Children keep their place relative to the parent's position; rotation is each object's own.
    public class Transform : Component
    {
        internal Vector3 local;
        internal Transform up;
        internal readonly List<Transform> children = new List<Transform>();
        Quaternion rot = Quaternion.identity;

        public Transform parent
        {
            get { return up; }
            set
            {
                Vector3 p = position;
                up?.children.Remove(this);
                up = value;
                value?.children.Add(this);
                position = p;
            }
        }

        public Vector3 localPosition { get { return local; } set { local = value; } }

        public Vector3 position
        {
            get { return up == null ? local : up.position + local; }
            set { local = up == null ? value : value - up.position; }
        }

        public Quaternion rotation { get { return rot; } set { rot = value.normalized; } }

        public void Translate(float x, float y, float z)
        {
            position = position + rot * new Vector3(x, y, z);
        }

        public void Rotate(float x, float y, float z)
        {
            rotation = rot * Quaternion.Euler(x, y, z);
        }

        public void Rotate(Vector3 eulers)
        {
            Rotate(eulers.x, eulers.y, eulers.z);
        }
    }
}
