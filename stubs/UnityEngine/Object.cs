// A stand-in for the game engine, written from what the scripts in src/ call: objects, the tree of
// transforms, components and their lifecycle.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        string objectName = "";
        internal bool destroyed;

        public virtual string name { get { Alive(); return objectName; } set { Alive(); objectName = value; } }

        // A destroyed object's members throw, as the engine's do; only the null tests still answer.
        internal void Alive()
        {
            if (destroyed) throw new MissingReferenceException("The " + GetType().Name + " has been destroyed but you are still trying to access it.");
        }

        // A destroyed object compares equal to null and is false, as in the engine.
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public static implicit operator bool(Object o) { return !(o is null) && !o.destroyed; }
        public override bool Equals(object o) { return o is Object other ? this == other : o == null && destroyed; }
        public override int GetHashCode() { return base.GetHashCode(); }
        public override string ToString() { return destroyed ? "null" : name; }

        public static void Destroy(Object o) { Engine.pendingDestroy.Add(o); }

        public static void DontDestroyOnLoad(Object o)
        {
            if (!o) return;
            Engine.Root(o is Component c ? c.gameObject : (GameObject)o).kept = true;
        }

        /// <summary>
        /// Only GameObjects are copied: a Component given here fails the cast, whereas Unity copies
        /// that component's whole object and returns the copied component.
        /// </summary>
        public static Object Instantiate(Object original)
        {
            if (!original) throw new ArgumentException("The Object you want to instantiate is null.");
            return Engine.Copy((GameObject)original);
        }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            GameObject copy = (GameObject)Instantiate(original);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return copy;
        }
    }

    public class GameObject : Object
    {
        string tagName = "Untagged";
        internal bool activeSelf = true, kept, inScene;
        internal List<Component> components = new List<Component>();
        internal Transform trans;

        public string tag { get { Alive(); return tagName; } set { Alive(); tagName = value; } }
        public Transform transform { get { Alive(); return trans; } }

        public GameObject() : this("New Game Object") { }
        public GameObject(string name) : this(name, true) { }

        internal GameObject(string name, bool inScene)
        {
            this.name = name;
            this.inScene = inScene;
            trans = new Transform { go = this };
            components.Add(trans);
            if (inScene) Engine.objects.Add(this);
        }

        public GameObject gameObject { get { Alive(); return this; } }
        internal bool activeInHierarchy { get { return activeSelf && (trans.parent == null || trans.parent.go.activeInHierarchy); } }
        // Active in the hierarchy: the object and all its parents are active.
        public bool active { get { Alive(); return activeInHierarchy; } set { SetActive(value); } }

        public void SetActive(bool value)
        {
            Alive();
            activeSelf = value;
            if (value) Engine.AwakeTree(this);
        }

        public T GetComponent<T>() { Alive(); return components.OfType<T>().FirstOrDefault(); }
        public Component GetComponent(Type type) { Alive(); return components.FirstOrDefault(type.IsInstanceOfType); }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type, true);
            c.go = this;
            components.Add(c);
            Engine.SerializedDefaults(c);
            if (inScene && activeInHierarchy) Engine.Awake(c);
            return c;
        }

        /// <summary>
        /// Goes to inactive objects as well and stays silent when no component has the method;
        /// Unity sends no message to an inactive object and by default logs an error when nothing
        /// receives it.
        /// </summary>
        public void SendMessage(string methodName, object value = null)
        {
            foreach (Component c in components.ToArray()) Engine.Call(c, methodName, value);
        }

        // Active objects in the scene only, as the engine's own lookups.
        public static GameObject Find(string name) { return Engine.Live().FirstOrDefault(g => g.name == name); }
        public static GameObject FindGameObjectWithTag(string tag) { return Engine.Live().FirstOrDefault(g => g.tag == tag); }
    }

    public class Component : Object
    {
        internal GameObject go;
        internal bool awoken, started;

        public GameObject gameObject { get { Alive(); return go; } }
        public Transform transform { get { Alive(); return go.transform; } }
        public override string name { get { Alive(); return go.name; } set { Alive(); go.name = value; } }
        public string tag { get { Alive(); return go.tag; } set { Alive(); go.tag = value; } }
        public T GetComponent<T>() { Alive(); return go.GetComponent<T>(); }
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// A plain field: turning it off or on calls no OnDisable or OnEnable, as Unity's property
        /// would.
        /// </summary>
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        public void Invoke(string methodName, float time) { Engine.invokes.Add((Time.time + time, this, methodName)); }
        public static void print(object message) { Debug.Log(message); }
    }

    public class Transform : Component
    {
        /// <summary>
        /// A plain field: moving a parent leaves its children where they were, unlike Unity, where
        /// a child's position follows its parent.
        /// </summary>
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;
        Transform parentTransform;
        internal List<Transform> children = new List<Transform>();

        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
            }
        }
        public int childCount { get { return children.Count; } }
        public Transform GetChild(int index) { return children[index]; }

        // Inactive children are found too; a path such as "a/b/c" goes down the tree.
        public Transform Find(string path)
        {
            Transform t = this;
            foreach (string part in path.Split('/'))
            {
                t = t.children.FirstOrDefault(c => c.gameObject.name == part);
                if (t == null) return null;
            }
            return t;
        }

        public Vector3 TransformDirection(Vector3 direction) { return rotation * direction; }
    }

    public class MissingReferenceException : SystemException
    {
        public MissingReferenceException(string message) : base(message) { }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public class TooltipAttribute : Attribute
    {
        public TooltipAttribute(string tooltip) { }
    }
}
