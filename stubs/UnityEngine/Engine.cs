// A stand-in for the game engine, written from what the scripts in src/ call: the world, the frame
// loop, copying and destroying, and the host's few members (Host).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    internal static class Engine
    {
        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<Object> pendingDestroy = new List<Object>();
        internal static List<(float time, MonoBehaviour target, string method)> invokes = new List<(float, MonoBehaviour, string)>();
        internal static List<(Animator animator, string method)> animationEvents = new List<(Animator, string)>();
        internal static string sceneToLoad;
        internal static string sceneName = "";

        // The loaded scene's objects come before those kept across loads, which the engine holds in a
        // scene of their own.
        internal static IEnumerable<GameObject> Live()
        {
            return objects.Where(g => !g.destroyed && g.activeInHierarchy).OrderBy(g => Root(g).kept);
        }

        internal static GameObject Root(GameObject g) { return g.transform.parent == null ? g : Root(g.transform.parent.gameObject); }

        // Callbacks are found by name, of any visibility, as the engine does; an exception is written
        // to standard error and the frame goes on.
        internal static void Call(Component c, string name, object value = null)
        {
            for (Type t = c.GetType(); t != typeof(Component); t = t.BaseType)
            {
                MethodInfo m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= 1);
                if (m == null) continue;
                // A method that returns an enumerator, such as a coroutine Start, is invoked but
                // its body never runs, since the returned enumerator is dropped; Unity would run
                // it as a coroutine.
                try { m.Invoke(c, m.GetParameters().Length == 0 ? null : new[] { value }); }
                catch (TargetInvocationException e) { Console.Error.WriteLine(e.InnerException); }
                return;
            }
        }

        /// <summary>
        /// Only Awake is called here; Unity calls OnEnable right after Awake on an enabled
        /// behaviour, which this stub never does.
        /// </summary>
        internal static void Awake(Component c)
        {
            if (c.awoken) return;
            c.awoken = true;
            Call(c, "Awake");
        }

        internal static IEnumerable<GameObject> Tree(GameObject go)
        {
            yield return go;
            foreach (Transform child in go.trans.children.ToArray())
                foreach (GameObject g in Tree(child.go)) yield return g;
        }

        internal static void AwakeTree(GameObject root)
        {
            if (!root.inScene) return;
            foreach (GameObject g in Tree(root).ToArray())
                if (g.activeInHierarchy)
                    foreach (Component c in g.components.ToArray()) Awake(c);
        }

        static bool Serialized(FieldInfo f)
        {
            return !f.IsStatic && !f.IsNotSerialized && (f.IsPublic || f.IsDefined(typeof(SerializeField)));
        }

        // A new component's serialized strings, lists and arrays start empty, never null.
        internal static void SerializedDefaults(Component c)
        {
            foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
            {
                if (!Serialized(f) || f.GetValue(c) != null) continue;
                Type t = f.FieldType;
                if (t == typeof(string)) f.SetValue(c, "");
                else if (t.IsArray) f.SetValue(c, Array.CreateInstance(t.GetElementType(), 0));
                else if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) f.SetValue(c, Activator.CreateInstance(t));
            }
        }

        // Copies an object with its children and components; references inside the copied tree point
        // at the copies. Awake runs once the whole tree exists.
        internal static GameObject Copy(GameObject original)
        {
            var map = new Dictionary<Object, Object>();
            GameObject copy = CopyTree(original, null, map);
            copy.name = original.name + "(Clone)";
            foreach (var pair in map.ToArray())
                if (pair.Key is Component from && !(from is Transform))
                    CopyFields(from, (Component)pair.Value, map);
            AwakeTree(copy);
            return copy;
        }

        static GameObject CopyTree(GameObject original, Transform parent, Dictionary<Object, Object> map)
        {
            var go = new GameObject(original.name) { tag = original.tag, activeSelf = original.activeSelf };
            go.transform.position = original.transform.position;
            go.transform.rotation = original.transform.rotation;
            go.transform.parent = parent;
            map[original] = go;
            map[original.transform] = go.transform;
            foreach (Component c in original.components.Where(c => !(c is Transform)))
            {
                var copy = (Component)Activator.CreateInstance(c.GetType(), true);
                copy.go = go;
                go.components.Add(copy);
                map[c] = copy;
            }
            foreach (Transform child in original.transform.children) CopyTree(child.gameObject, go.transform, map);
            return go;
        }

        static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            for (Type t = from.GetType(); t != typeof(Component); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (t.Assembly == typeof(Engine).Assembly || Serialized(f))
                        f.SetValue(to, CopyValue(f.GetValue(from), map));
        }

        static object CopyValue(object value, Dictionary<Object, Object> map)
        {
            if (value is Object o) return map.TryGetValue(o, out Object mapped) ? mapped : o;
            if (value is Array array)
            {
                Array copy = Array.CreateInstance(array.GetType().GetElementType(), array.Length);
                for (int i = 0; i < array.Length; i++) copy.SetValue(CopyValue(array.GetValue(i), map), i);
                return copy;
            }
            if (value is IDictionary dictionary)
            {
                var copy = (IDictionary)Activator.CreateInstance(value.GetType());
                foreach (DictionaryEntry e in dictionary) copy.Add(e.Key, CopyValue(e.Value, map));
                return copy;
            }
            if (value is IList list && value.GetType().IsGenericType)
            {
                var copy = (IList)Activator.CreateInstance(value.GetType());
                foreach (object item in list) copy.Add(CopyValue(item, map));
                return copy;
            }
            // The scripts' own serializable classes are copied, as the engine serializes them.
            if (value != null && value.GetType().IsSerializable && value.GetType().Assembly != typeof(object).Assembly && !(value is Delegate))
                return typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(value, null);
            return value;
        }

        static void DestroyNow(Object o)
        {
            // Nothing is called on the way out, where Unity would call OnDestroy on each destroyed
            // component.
            if (o.destroyed) return;
            if (o is GameObject go)
            {
                foreach (GameObject g in Tree(go).ToArray())
                {
                    g.destroyed = true;
                    foreach (Component c in g.components) c.destroyed = true;
                }
                go.trans.parent = null;
                objects.RemoveAll(g => g.destroyed);
            }
            else if (o is Component c)
            {
                c.destroyed = true;
                c.go.components.Remove(c);
            }
            else o.destroyed = true;
        }

        static IEnumerable<MonoBehaviour> Running()
        {
            return objects.ToArray().SelectMany(g => g.components.OfType<MonoBehaviour>().ToArray())
                .Where(b => !b.destroyed && b.enabled && b.gameObject.activeInHierarchy);
        }

        internal static void Step()
        {
            var events = animationEvents.ToArray();
            animationEvents.Clear();
            foreach (var e in events)
                if (e.animator && e.animator.gameObject.activeInHierarchy) e.animator.gameObject.SendMessage(e.method);

            foreach (MonoBehaviour b in Running())
                if (!b.started)
                {
                    b.started = true;
                    Call(b, "Start");
                }
            // FixedUpdate runs exactly once per frame here; Unity runs it on its own fixed
            // timestep, zero or more times a frame.
            foreach (MonoBehaviour b in Running()) if (b.started) Call(b, "FixedUpdate");
            foreach (MonoBehaviour b in Running()) if (b.started) Call(b, "Update");

            Time.time += Time.deltaTime;
            foreach (var i in invokes.Where(i => i.time <= Time.time + 0.0001f).ToArray())
            {
                invokes.Remove(i);
                if (i.target) Call(i.target, i.method);
            }

            foreach (Object o in pendingDestroy.ToArray()) DestroyNow(o);
            pendingDestroy.Clear();
            if (sceneToLoad != null)
            {
                foreach (GameObject g in objects.Where(g => g.transform.parent == null && !g.kept).ToArray()) DestroyNow(g);
                sceneName = sceneToLoad;
                sceneToLoad = null;
                SceneManager.RaiseSceneLoaded();
            }
            Input.down.Clear();
        }
    }

    /// <summary>
    /// The host's part, which the engine itself would play: run frames, press keys, set the axes,
    /// send what physics would, and clear the whole world between runs.
    /// </summary>
    public static class Host
    {
        public static bool quitting;

        // Runs one frame with these keys down ("space", "q", "escape", "return", any other name).
        public static void Frame(params string[] keys)
        {
            Input.down.UnionWith(keys);
            Engine.Step();
        }

        // Runs frames, with no key down, for this much game time.
        public static void Run(float seconds)
        {
            for (float t = 0; t < seconds; t += Time.deltaTime) Engine.Step();
        }

        public static void SetAxis(string axis, float value) { Input.axes[axis] = value; }

        // Physics is not simulated: phase "Enter", "Stay" or "Exit" of a trigger is sent to both
        // objects, each with the other's collider.
        public static void Trigger(string phase, GameObject a, GameObject b)
        {
            Collider2D ca = a.GetComponent<Collider2D>(), cb = b.GetComponent<Collider2D>();
            if (a.activeInHierarchy) a.SendMessage("OnTrigger" + phase + "2D", cb);
            if (b.activeInHierarchy) b.SendMessage("OnTrigger" + phase + "2D", ca);
        }

        public static void Collide(GameObject a, GameObject b)
        {
            // Sent even to inactive objects, with only the other object set; in Unity an inactive
            // object takes part in no collision.
            a.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = b });
            b.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = a });
        }

        public static void Reset()
        {
            foreach (GameObject g in Engine.objects.Concat(Resources.loaded.Values.OfType<GameObject>()).ToArray())
                foreach (GameObject t in Engine.Tree(g).ToArray())
                {
                    t.destroyed = true;
                    foreach (Component c in t.components) c.destroyed = true;
                }
            Engine.objects.Clear();
            Engine.pendingDestroy.Clear();
            Engine.invokes.Clear();
            Engine.animationEvents.Clear();
            Engine.sceneToLoad = null;
            Engine.sceneName = "";
            Resources.loaded.Clear();
            SceneManager.Clear();
            EventSystem.current = null;
            Input.down.Clear();
            Input.axes.Clear();
            Time.time = 0;
            quitting = false;
        }
    }
}
