// A plain stand-in for the Unity engine's objects, not the engine: only the members that the scripts
// in src/ and the example call.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        // A destroyed object compares equal to null, as in the engine.
        public static bool operator ==(Object a, Object b) => Alive(a) || Alive(b) ? ReferenceEquals(a, b) : true;
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object other) => base.Equals(other);
        public override int GetHashCode() => base.GetHashCode();
        static bool Alive(Object o) => o is not null && !o.destroyed;

        // Copies the object with its components and children into the scene, named "Name(Clone)".
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            // The rotation argument is ignored here, unlike Unity, which applies it to the copy.
            GameObject copy = original.Copy(null);
            copy.transform.position = position;
            return copy;
        }

        /// <summary>
        /// Destruction is immediate here and detaches the object from its parent, while Unity
        /// defers it to the end of the frame.
        /// </summary>
        public static void Destroy(GameObject obj)
        {
            obj.transform.parent = null;
            foreach (GameObject part in obj.Subtree().ToList())
            {
                part.destroyed = true;
                part.components.ForEach(component => component.destroyed = true);
                Engine.objects.Remove(part);
            }
        }

        public static void DontDestroyOnLoad(GameObject target) => target.kept = true;
    }

    public sealed class GameObject : Object
    {
        public string name;
        public string tag = "Untagged";
        public bool activeSelf { get; private set; } = true;
        internal readonly List<Component> components = new List<Component>();
        internal bool kept;

        public Transform transform { get; }

        // Made while a scene is built, it belongs to that scene; made elsewhere (a prefab), to none.
        public GameObject(string name) : this(name, Engine.building) { }

        GameObject(string name, bool inScene)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            if (inScene)
                Engine.objects.Add(this);
        }

        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        [System.Obsolete("GameObject.active is obsolete. Use GameObject.SetActive(), GameObject.activeSelf or GameObject.activeInHierarchy.")]
        public bool active { get => activeSelf; set => SetActive(value); }

        public void SetActive(bool value) => activeSelf = value;

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { owner = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        // Itself and its active children, depth first.
        public T[] GetComponentsInChildren<T>() =>
            Subtree().Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<T>()).ToArray();

        /// <summary>
        /// An undefined tag gives null in this stub, unlike Unity, which throws.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag) =>
            Engine.objects.FirstOrDefault(o => o.tag == tag && o.activeInHierarchy);

        public override string ToString() => name;

        internal IEnumerable<GameObject> Subtree() =>
            new[] { this }.Concat(transform.children.SelectMany(child => child.gameObject.Subtree()));

        internal GameObject Copy(Transform parent)
        {
            var copy = new GameObject(parent == null ? name + "(Clone)" : name, true) { tag = tag, activeSelf = activeSelf };
            copy.transform.parent = parent;
            copy.transform.position = transform.position;
            copy.transform.localScale = transform.localScale;
            foreach (Component component in components.Where(c => !(c is Transform)))
            {
                Component twin = component.Clone();
                twin.owner = copy;
                copy.components.Add(twin);
            }
            foreach (Transform child in transform.children)
                child.gameObject.Copy(copy.transform);
            return copy;
        }
    }

    public class Component : Object
    {
        internal GameObject owner;
        public GameObject gameObject => owner;
        public Transform transform => owner.transform;
        public T GetComponent<T>() => owner.GetComponent<T>();
        internal virtual Component Clone() => (Component)MemberwiseClone();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;
    }

    public class Transform : Component
    {
        Vector3 local;   // the position relative to the parent
        Transform up;
        readonly List<Transform> below = new List<Transform>();
        public Vector3 localScale = new Vector3(1, 1, 1);

        public IReadOnlyList<Transform> children => below;

        /// <summary>
        /// The world position here ignores the parent's scale and rotation, which Unity applies.
        /// </summary>
        public Vector3 position
        {
            get => up == null ? local : up.position + local;
            set => local = up == null ? value : value - up.position;
        }

        // Setting the parent keeps the world position.
        public Transform parent
        {
            get => up;
            set
            {
                Vector3 world = position;
                up?.below.Remove(this);
                up = value;
                value?.below.Add(this);
                position = world;
            }
        }
    }
}
