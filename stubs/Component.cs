// Stand-in for the Unity engine: not the engine, only the members that src/ calls, in plain code.
namespace UnityEngine
{
    public class Component : Object
    {
        internal GameObject go;
        internal bool awoken;
        internal bool started;

        public GameObject gameObject
        {
            get { return go; }
        }

        public Transform transform
        {
            get { return go.transform; }
        }

        public string tag
        {
            get { return go.tag; }
            set { go.tag = value; }
        }

        public T GetComponent<T>()
        {
            return go.GetComponent<T>();
        }

        public T GetComponentInChildren<T>()
        {
            return go.GetComponentInChildren<T>();
        }

        public T GetComponentInParent<T>()
        {
            return go.GetComponentInParent<T>();
        }

        public bool CompareTag(string tag)
        {
            return go.CompareTag(tag);
        }

        public void SendMessage(string methodName, object value = null)
        {
            go.SendMessage(methodName, value);
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    /// <summary>
    /// Scripts: the engine calls Awake, Start, FixedUpdate, Update, OnGUI and OnDestroy by name.
    /// </summary>
    public class MonoBehaviour : Behaviour
    {
        public void Invoke(string methodName, float time)
        {
            Engine.invokes.Add(new Engine.Pending { owner = this, name = methodName, at = Time.time + time });
        }

        /// <summary>
        /// Returns nothing in this stub, unlike Unity, which returns a Coroutine handle.
        /// </summary>
        public void StartCoroutine(System.Collections.IEnumerator routine)
        {
            Engine.Resume(new Engine.Pending { owner = this, routine = routine });
        }

        public void StartCoroutine(string methodName, object value)
        {
            var routine = (System.Collections.IEnumerator)Engine.Find(GetType(), methodName).Invoke(this, new[] { value });
            Engine.Resume(new Engine.Pending { owner = this, routine = routine, name = methodName });
        }

        public void StopCoroutine(string methodName)
        {
            Engine.routines.RemoveAll(p => ReferenceEquals(p.owner, this) && p.name == methodName);
        }
    }
}
