// Stand-in for Unity's scene objects: Object, GameObject, Component, Transform, Behaviour and
// MonoBehaviour, with Unity's lifecycle (Awake and OnEnable on activation, Start before the first update).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        public virtual string name { get; set; }

        static bool IsNull(Object o) => ReferenceEquals(o, null) || o.destroyed;
        public static bool operator ==(Object a, Object b) => IsNull(a) ? IsNull(b) : !IsNull(b) && ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => !IsNull(o);
        public override bool Equals(object o) => o is Object u ? this == u : o == null && IsNull(this);
        public override int GetHashCode() => base.GetHashCode();
        /// <summary>
        /// Just the name, where Unity's ToString adds the type in parentheses.
        /// </summary>
        public override string ToString() => name;

        /// <summary>
        /// The object goes at once here, where Unity waits until the end of the frame; a Transform
        /// takes its whole object with it, while Unity refuses to destroy a Transform.
        /// </summary>
        public static void Destroy(Object o)
        {
            if (IsNull(o)) return;
            GameObject go = o as GameObject ?? (o as Component)?.gameObject;
            // A lone component gets no OnDisable or OnDestroy call here, unlike in Unity.
            if (o is Component c && !(c is Transform)) { c.destroyed = true; go.components.Remove(c); return; }
            go.DestroyTree();
            go.transform.SetParent(null);
            GameObject.roots.Remove(go);
        }

        public static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            GameObject source = original as GameObject ?? ((Component)(Object)original).gameObject;
            var map = new Dictionary<object, object>();
            GameObject clone = source.CloneTree(parent, map);
            clone.name = source.name + "(Clone)"; // as Unity names it, so a Player path can reach a clone
            foreach (var pair in map)
                if (pair.Key is MonoBehaviour) CopyFields(pair.Key, pair.Value, map);
            clone.AwakeTree();
            return (T)map[original];
        }
        public static T Instantiate<T>(T original) where T : Object => Instantiate(original, null);

        // Copies public fields as Unity copies serialized ones; references inside the cloned tree
        // point at their clones.
        static void CopyFields(object from, object to, Dictionary<object, object> map)
        {
            // Every public field is copied, including types Unity does not serialize, and a list
            // or array is shared with the original rather than copied as Unity does; private
            // fields stay at their defaults even where Unity would serialize them.
            for (Type t = from.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
                {
                    object v = f.GetValue(from);
                    f.SetValue(to, v != null && map.TryGetValue(v, out object c) ? c : v);
                }
        }
    }

    public class GameObject : Object
    {
        internal static readonly List<GameObject> roots = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        bool active = true;
        public Transform transform { get; }
        public GameObject gameObject => this;

        public GameObject(string name)
        {
            this.name = name;
            // Unity makes a new object active whatever its name; here a name starting pop_ starts
            // hidden.
            active = !name.StartsWith("pop_");
            transform = new Transform { gameObject = this };
            components.Add(transform);
            roots.Add(this);
        }

        public bool activeSelf => active;
        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            if (active == value) return;
            bool was = activeInHierarchy;
            active = value;
            if (!was && activeInHierarchy) AwakeTree();
            else if (was && !activeInHierarchy) ForTree(go => go.activeSelf, go => go.Each("OnDisable", b => b.enabled));
        }

        void ForTree(Func<GameObject, bool> enter, Action<GameObject> act)
        {
            if (!enter(this)) return;
            act(this);
            foreach (Transform child in transform.children.ToArray()) child.gameObject.ForTree(enter, act);
        }

        void Each(string method, Func<MonoBehaviour, bool> when)
        {
            foreach (var b in components.ToArray())
                if (b is MonoBehaviour m && !m.destroyed && when(m)) m.Call(method);
        }

        // Awake (once) then OnEnable for every object of the tree that is now active.
        internal void AwakeTree() => ForTree(go => go.active, go =>
        {
            foreach (var b in go.components.ToArray())
                if (b is MonoBehaviour m && !m.destroyed) m.Activate();
        });

        /// <summary>
        /// No OnDisable comes first here, and even objects that were never active get OnDestroy;
        /// Unity calls OnDisable before OnDestroy and skips objects that were never active.
        /// </summary>
        internal void DestroyTree() => ForTree(go => true, go =>
        {
            go.destroyed = true;
            foreach (var c in go.components) c.destroyed = true;
            go.Each("OnDestroy", b => true);
        });

        internal GameObject CloneTree(Transform parent, Dictionary<object, object> map)
        {
            var clone = new GameObject(name) { active = active };
            clone.transform.CopyFrom(transform);
            clone.transform.SetParent(parent);
            map[this] = clone;
            map[transform] = clone.transform;
            foreach (var c in components)
            {
                if (c is Transform) continue;
                var copy = (Component)Activator.CreateInstance(c.GetType(), true);
                if (!(c is MonoBehaviour)) c.CopyTo(copy);
                copy.gameObject = clone;
                if (copy is Behaviour b) b.enabled = ((Behaviour)c).enabled;
                clone.components.Add(copy);
                map[c] = copy;
            }
            foreach (Transform child in transform.children.ToArray()) child.gameObject.CloneTree(clone.transform, map);
            return clone;
        }

        public T GetComponent<T>() where T : Component
        {
            foreach (var c in components) if (c is T t && !c.destroyed) return t;
            // A missing component is added here, where Unity's GetComponent returns null.
            return AddComponent<T>();
        }

        public T AddComponent<T>() where T : Component
        {
            var c = (T)Activator.CreateInstance(typeof(T), true);
            c.gameObject = this;
            components.Add(c);
            if (c is MonoBehaviour m && activeInHierarchy) m.Activate();
            return c;
        }

        // Finds an active object by name anywhere in the scene, as Unity does.
        public static GameObject Find(string name)
        {
            foreach (var root in roots.ToArray())
            {
                var found = root.FindActive(name);
                if (found != null) return found;
            }
            return null;
        }
        GameObject FindActive(string target)
        {
            if (!active || destroyed) return null;
            if (name == target) return this;
            foreach (Transform child in transform.children)
            {
                var found = child.gameObject.FindActive(target);
                if (found != null) return found;
            }
            return null;
        }

        // Every live object of the scene, depth first, for the frame loop and the Player's screen.
        internal static List<GameObject> All()
        {
            var all = new List<GameObject>();
            foreach (var root in roots.ToArray()) root.ForTree(go => true, go => all.Add(go));
            return all;
        }
        internal IEnumerable<Component> Components => components.ToArray();
        public T[] GetComponents<T>() where T : Component => components.FindAll(c => c is T && !c.destroyed).ConvertAll(c => (T)c).ToArray();
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
        // Copies the state of an engine component into its clone.
        internal virtual void CopyTo(Component copy)
        {
            foreach (var f in GetType().GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance))
                if (f.DeclaringType != typeof(Component) && f.DeclaringType != typeof(Object)) f.SetValue(copy, f.GetValue(this));
        }
    }

    public class Transform : Component, IEnumerable
    {
        internal readonly List<Transform> children = new List<Transform>();
        public Transform parent { get; private set; }
        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;

        internal void CopyFrom(Transform t)
        {
            localPosition = t.localPosition; localScale = t.localScale;
        }

        /// <summary>
        /// The local position is kept, where Unity's SetParent by default changes it so the world
        /// position stays the same.
        /// </summary>
        public void SetParent(Transform newParent)
        {
            if (parent != null) parent.children.Remove(this); else GameObject.roots.Remove(gameObject);
            parent = newParent;
            if (parent != null) parent.children.Add(this); else if (!destroyed) GameObject.roots.Add(gameObject);
        }

        public void SetSiblingIndex(int index)
        {
            var list = parent?.children;
            if (list == null) return;
            list.Remove(this);
            list.Insert(Math.Min(index, list.Count), this);
        }
        public IEnumerator GetEnumerator() => children.ToArray().GetEnumerator();

        // The scene is missing, so a child that is not there is made: active, or hidden for a
        // name starting pop_. A path "a/b" walks down.
        public Transform Find(string path)
        {
            Transform t = this;
            foreach (var part in path.Split('/'))
            {
                var next = t.children.Find(c => c.gameObject.name == part);
                if (next == null)
                {
                    var go = new GameObject(part);
                    go.transform.SetParent(t);
                    next = go.transform;
                }
                t = next;
            }
            return t;
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        bool awoken;
        internal bool started;

        internal void Call(string method)
        {
            var m = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            if (m == null) return;
            try { m.Invoke(this, null); }
            catch (TargetInvocationException e) { System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
        }

        internal void Activate()
        {
            if (!awoken) { awoken = true; Call("Awake"); }
            if (enabled && !destroyed) Call("OnEnable");
        }

        /// <summary>
        /// Starts even on an inactive object, where Unity refuses.
        /// </summary>
        public Coroutine StartCoroutine(IEnumerator routine) => EngineLoop.Start(this, routine);
    }
}
