// Stand-in for UnityEngine.GameObject (Unity engine): components, active state, tags, Find and SendMessage,
// and the cloning that Instantiate does (references inside the original point to the clone's counterparts).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool live;
        bool active = true;

        public string tag { get; set; } = "Untagged";
        public Transform transform { get; }

        public GameObject(string name) : this(name, true) { }

        internal GameObject(string name, bool live)
        {
            this.name = name;
            transform = new Transform();
            transform.gameObject = this;
            components.Add(transform);
            this.live = live;
            if (live) Engine.Objects.Add(this);
        }

        public bool activeSelf { get { return active; } }

        public bool activeInHierarchy
        {
            get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            if (active == value) return;
            List<GameObject> before = value ? null : Engine.ActiveSubtree(this);
            active = value;
            if (value) Engine.Activate(this);
            else Engine.Deactivate(before);
        }

        internal void SetActiveSilently(bool value)
        {
            active = value;
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type type)
        {
            Component c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            components.Add(c);
            if (live && !Engine.Building)
            {
                Engine.FillBlanks(c);
                if (activeInHierarchy) Engine.Wake(c);
            }
            return c;
        }

        public T GetComponent<T>() where T : Component
        {
            if (typeof(T) == typeof(Transform)) return transform as T;
            foreach (Component c in components)
            {
                if (c is T t) return t;
            }
            // What the scene would have held: an engine component that was not set up is a blank one.
            return Engine.IsEngineType(typeof(T)) ? AddComponent<T>() : null;
        }

        public T GetComponentInChildren<T>() where T : Component
        {
            T found = FindInChildren<T>(this);
            return found ?? GetComponent<T>();
        }

        static T FindInChildren<T>(GameObject go) where T : Component
        {
            if (!go.activeInHierarchy) return null;
            foreach (Component c in go.components)
            {
                if (c is T t) return t;
            }
            foreach (Transform child in go.transform.children)
            {
                T found = FindInChildren<T>(child.gameObject);
                if (found != null) return found;
            }
            return null;
        }

        public static GameObject Find(string name)
        {
            // Names are matched whole here, so a path with slashes finds nothing, while Unity
            // walks the hierarchy along such a path.
            return Engine.Objects.Find(o => o.name == name && o.activeInHierarchy && !o.destroyed);
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            return Engine.Objects.Find(o => o.tag == tag && o.activeInHierarchy && !o.destroyed);
        }

        public void SendMessage(string methodName)
        {
            SendMessage(methodName, null);
        }

        // Calls the method on every script of this object, as Unity does; a number argument is converted to the parameter's type.
        public void SendMessage(string methodName, object value)
        {
            bool received = false;
            foreach (Component c in components.ToArray())
            {
                if (!(c is MonoBehaviour)) continue;
                foreach (MethodInfo m in c.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                {
                    ParameterInfo[] ps = m.GetParameters();
                    if (m.Name != methodName || ps.Length != (value == null ? 0 : 1)) continue;
                    object[] args = ps.Length == 0 ? null : new[] { Convert(value, ps[0].ParameterType) };
                    if (ps.Length == 1 && args[0] == null) continue;
                    received = true;
                    Engine.Call(c, m, args);
                    break;
                }
            }
            if (!received) Debug.LogError("SendMessage " + methodName + " has no receiver on " + name);
        }

        static object Convert(object value, Type type)
        {
            if (value == null || type.IsInstanceOfType(value)) return value;
            if (value is GameObject go && typeof(Component).IsAssignableFrom(type)) return go.components.Find(type.IsInstanceOfType);
            try { return System.Convert.ChangeType(value, type); } catch (Exception) { return null; }
        }

        internal static GameObject Clone(GameObject original, Vector3 position)
        {
            Dictionary<object, object> map = new Dictionary<object, object>();
            List<Component[]> pairs = new List<Component[]>();
            GameObject copy = CloneTree(original, map, pairs);
            copy.name = original.name + "(Clone)";
            foreach (Component[] pair in pairs) CopyFields(pair[0], pair[1], map);
            copy.transform.position = position;
            if (!Engine.Building)
            {
                foreach (Component[] pair in pairs) Engine.FillBlanks(pair[1]);
                if (copy.activeInHierarchy) Engine.Activate(copy);
            }
            return copy;
        }

        static GameObject CloneTree(GameObject src, Dictionary<object, object> map, List<Component[]> pairs)
        {
            GameObject dst = new GameObject(src.name);
            dst.tag = src.tag;
            dst.active = src.active;
            map[src] = dst;
            map[src.transform] = dst.transform;
            dst.transform.localPosition = src.transform.localPosition;
            dst.transform.localScale = src.transform.localScale;
            foreach (Component c in src.components)
            {
                if (c is Transform) continue;
                Component n = (Component)Activator.CreateInstance(c.GetType());
                n.gameObject = dst;
                dst.components.Add(n);
                map[c] = n;
                pairs.Add(new[] { c, n });
            }
            foreach (Transform child in src.transform.children)
            {
                GameObject cc = CloneTree(child.gameObject, map, pairs);
                cc.transform.Attach(dst.transform);
            }
            return dst;
        }

        // Unity copies what it serializes: the scripts' public fields, and the engine components' state.
        static void CopyFields(Component from, Component to, Dictionary<object, object> map)
        {
            for (Type t = from.GetType(); t != typeof(Component); t = t.BaseType)
            {
                bool engine = Engine.IsEngineType(t);
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    // Private fields marked SerializeField are skipped here, though Unity copies
                    // them; public fields of types Unity does not serialize are copied here.
                    if (f.IsDefined(typeof(NonSerializedAttribute)) || !(f.IsPublic || engine)) continue;
                    f.SetValue(to, Remap(f.GetValue(from), map));
                }
            }
        }

        static object Remap(object value, Dictionary<object, object> map)
        {
            if (value == null) return null;
            if (value is Object && map.TryGetValue(value, out object mapped)) return mapped;
            if (value is Array array)
            {
                Array copy = Array.CreateInstance(array.GetType().GetElementType(), array.Length);
                for (int i = 0; i < array.Length; i++) copy.SetValue(Remap(array.GetValue(i), map), i);
                return copy;
            }
            if (value is IList list && value.GetType().IsGenericType)
            {
                IList copy = (IList)Activator.CreateInstance(value.GetType());
                foreach (object item in list) copy.Add(Remap(item, map));
                return copy;
            }
            // Other class instances are shared between the original and the clone here, whereas
            // Unity gives the clone its own copy of a serializable class.
            return value;
        }
    }
}
