// Stand-in for the Unity engine: not the engine, only the members that src/ calls, in plain code.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class GameObject : Object
    {
        internal static readonly List<GameObject> all = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        internal bool active = true;
        /// <summary>
        /// A prefab stays out of the scene: no messages, not found by tag or type.
        /// </summary>
        internal bool prefab;
        /// <summary>
        /// Kept by DontDestroyOnLoad.
        /// </summary>
        internal bool keep;

        public string tag = "Untagged";
        public int layer;
        public Transform transform { get; }

        public GameObject(string name = "GameObject") : this(name, false)
        {
        }

        internal GameObject(string name, bool prefab)
        {
            this.name = name;
            this.prefab = prefab;
            transform = new Transform();
            Attach(transform);
            all.Add(this);
        }

        public bool activeSelf
        {
            get { return active; }
        }

        internal bool activeInHierarchy
        {
            get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        /// <summary>
        /// In the scene, active and not destroyed: such an object gets the engine's messages.
        /// </summary>
        internal bool live
        {
            get { return !destroyed && !transform.root.gameObject.prefab && activeInHierarchy; }
        }

        internal static IEnumerable<GameObject> Live()
        {
            return all.Where(g => g.live).ToList();
        }

        internal void Attach(Component c)
        {
            c.go = this;
            components.Add(c);
        }

        /// <summary>
        /// Awake for every component not yet woken, here and in active children.
        /// </summary>
        internal void Wake()
        {
            if (!live)
            {
                return;
            }
            foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToList())
            {
                if (!b.awoken)
                {
                    b.awoken = true;
                    Engine.Call(b, "Awake");
                }
            }
            foreach (Transform child in transform.children.ToList())
            {
                child.gameObject.Wake();
            }
        }

        public void SetActive(bool value)
        {
            active = value;
            Wake();
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T();
            Attach(c);
            Wake();
            return c;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public T GetComponentInChildren<T>()
        {
            T found = GetComponent<T>();
            foreach (Transform child in transform.children.Where(t => t.gameObject.activeInHierarchy))
            {
                if (found == null)
                {
                    found = child.gameObject.GetComponentInChildren<T>();
                }
            }
            return found;
        }

        public T GetComponentInParent<T>()
        {
            T found = GetComponent<T>();
            return found == null && transform.parent != null ? transform.parent.gameObject.GetComponentInParent<T>() : found;
        }

        public bool CompareTag(string tag)
        {
            return this.tag == tag;
        }

        /// <summary>
        /// Calls the method on every component that has it, private ones too.
        /// </summary>
        public void SendMessage(string methodName, object value = null)
        {
            bool received = false;
            foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToList())
            {
                received |= Engine.Call(b, methodName, value);
            }
            // A missing receiver only logs a line here; Unity, by default, logs an error for it.
            if (!received)
            {
                Debug.Log("SendMessage " + methodName + " has no receiver on " + name);
            }
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            return FindGameObjectsWithTag(tag).FirstOrDefault();
        }

        public static GameObject FindWithTag(string tag)
        {
            return FindGameObjectWithTag(tag);
        }

        /// <summary>
        /// A tag no object carries gives an empty array here; Unity throws for a tag that is not
        /// defined.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            return Live().Where(g => g.tag == tag).ToArray();
        }
    }
}
