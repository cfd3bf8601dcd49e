// Part of the Unity engine's stand-in: GameObject, Component, Behaviour (components, active state, messages).
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> m_Components = new List<Component>();
        internal bool m_ActiveSelf = true;
        internal bool m_Live;          // its behaviours have been woken/enabled for the scene
        internal bool m_InRoots;       // a root of the scene (not an asset, not detached)
        internal bool m_IsAsset;       // a loaded prefab (not in the scene)
        internal bool m_Placeholder;   // a prefab without data: missing children/components are made on demand
        internal bool m_DontDestroy;
        internal bool m_Dying;         // being destroyed: its behaviours get OnDisable/OnDestroy
        Transform m_Transform;

        public GameObject() : this("New Game Object") { }
        public GameObject(string name) : this(name, false)
        {
            EngineLoop.AddRoot(this);
            m_Live = true;
        }
        public GameObject(string name, params Type[] components) : this(name)
        {
            foreach (Type t in components) AddComponent(t);
        }
        // Detached: not in the scene until parented or added as a root (clones, assets).
        internal GameObject(string name, bool detached)
        {
            m_Name = name;
            m_Transform = (Transform)CreateComponent(typeof(Transform));
        }

        public Transform transform { get { return m_Transform; } }
        public GameObject gameObject { get { return this; } }
        /// <summary>
        /// Any integer is stored as the layer. Unity accepts only 0 to 31 and logs an error for any
        /// other value.
        /// </summary>
        public int layer { get; set; }
        string m_Tag = "Untagged";
        /// <summary>
        /// Any string is accepted as a tag, and null becomes Untagged. Unity throws when the tag is
        /// not defined in the project.
        /// </summary>
        public string tag { get { return m_Tag; } set { m_Tag = value ?? "Untagged"; } }
        /// <summary>
        /// This is a plain string comparison that returns false for an unknown tag, whereas Unity
        /// also logs an error when the tag is not defined.
        /// </summary>
        public bool CompareTag(string t) { return m_Tag == t; }
        [Obsolete] public Renderer renderer { get { return GetComponent<Renderer>(); } }
        [Obsolete] public Collider collider { get { return GetComponent<Collider>(); } }

        public bool activeSelf { get { return m_ActiveSelf; } }
        public bool activeInHierarchy
        {
            get { return m_ActiveSelf && ((object)m_Transform.m_Parent == null || m_Transform.m_Parent.m_GameObject.activeInHierarchy); }
        }
        [Obsolete] public bool active { get { return activeInHierarchy; } set { SetActive(value); } }
        public void SetActive(bool value)
        {
            if (m_ActiveSelf == value) return;
            m_ActiveSelf = value;
            RefreshLive();
        }

        bool Dying
        {
            get { for (Transform t = m_Transform; t != null; t = t.m_Parent) if (t.m_GameObject.m_Dying) return true; return false; }
        }
        internal bool InScene { get { return m_Transform.root.m_GameObject.m_InRoots; } }

        // Brings the behaviours of this hierarchy in line with its active state (Awake/OnEnable/OnDisable).
        internal void RefreshLive()
        {
            bool live = !m_Destroyed && !Dying && activeInHierarchy && InScene;
            if (live != m_Live)
            {
                m_Live = live;
                foreach (Component c in m_Components.ToArray())
                {
                    MonoBehaviour b = c as MonoBehaviour;
                    if (b == null || b.m_Destroyed) continue;
                    if (live) b.Activate(); else b.Deactivate(true);
                    if (m_Live != live) return;
                }
            }
            foreach (Transform child in m_Transform.m_Children.ToArray()) child.m_GameObject.RefreshLive();
        }

        // ---- components ----
        internal Component CreateComponent(Type type)
        {
            Component.s_Pending = this;
            Component.s_PendingType = type;
            Component c;
            try { c = (Component)Activator.CreateInstance(type, true); }
            catch (TargetInvocationException e) { throw e.InnerException; }
            finally { Component.s_Pending = null; Component.s_PendingType = null; }
            c.m_GameObject = this;
            m_Components.Add(c);
            return c;
        }

        public Component AddComponent(Type type)
        {
            if (m_Destroyed || type == null) return null;
            if (type == typeof(Transform) || type.IsAbstract || !typeof(Component).IsAssignableFrom(type))
            {
                Debug.LogError("AddComponent: cannot add a component of type " + type + " to " + m_Name);
                return null;
            }
            foreach (RequireComponent rc in type.GetCustomAttributes(typeof(RequireComponent), true))
                foreach (Type req in new[] { rc.m_Type0, rc.m_Type1, rc.m_Type2 })
                    if (req != null && GetComponent(req) == null) AddComponent(req);
            Component comp = CreateComponent(type);
            MonoBehaviour b = comp as MonoBehaviour;
            if (b != null && m_Live) b.Activate();
            return comp;
        }
        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        internal Component FindComponent(Type type)
        {
            foreach (Component c in m_Components)
                if (!c.m_Destroyed && type.IsInstanceOfType(c)) return c;
            return null;
        }

        public Component GetComponent(Type type)
        {
            Component c = FindComponent(type);
            // On a placeholder object, a missing concrete component that has a public
            // parameterless constructor is added on demand and then returned. Unity's GetComponent
            // never adds a component and returns null when none is found.
            if (c == null && m_Placeholder && !m_Destroyed && typeof(Component).IsAssignableFrom(type) && !type.IsAbstract
                && type != typeof(Transform) && type.GetConstructor(Type.EmptyTypes) != null)
                c = AddComponent(type);
            return c;
        }
        public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
        public Component GetComponent(string type)
        {
            foreach (Component c in m_Components)
                if (!c.m_Destroyed && (c.GetType().Name == type || c.GetType().FullName == type)) return c;
            return null;
        }
        public Component[] GetComponents(Type type)
        {
            var list = new List<Component>();
            foreach (Component c in m_Components) if (!c.m_Destroyed && type.IsInstanceOfType(c)) list.Add(c);
            return list.ToArray();
        }
        public T[] GetComponents<T>() { var list = new List<T>(); GetComponents(list); return list.ToArray(); }
        public void GetComponents<T>(List<T> results)
        {
            results.Clear();
            foreach (Component c in m_Components) if (!c.m_Destroyed && c is T) results.Add((T)(object)c);
        }

        public Component GetComponentInChildren(Type type) { return GetComponentInChildren(type, false); }
        public Component GetComponentInChildren(Type type, bool includeInactive)
        {
            if (!includeInactive && !activeInHierarchy) return null;
            Component c = FindComponent(type);
            if (c != null) return c;
            foreach (Transform t in m_Transform.m_Children)
            {
                c = t.m_GameObject.GetComponentInChildren(type, includeInactive);
                if (c != null) return c;
            }
            return null;
        }
        public T GetComponentInChildren<T>() { return (T)(object)GetComponentInChildren(typeof(T), false); }
        public T GetComponentInChildren<T>(bool includeInactive) { return (T)(object)GetComponentInChildren(typeof(T), includeInactive); }

        internal void CollectInChildren<T>(List<T> list, bool includeInactive)
        {
            if (!includeInactive && !activeInHierarchy) return;
            foreach (Component c in m_Components) if (!c.m_Destroyed && c is T) list.Add((T)(object)c);
            foreach (Transform t in m_Transform.m_Children) t.m_GameObject.CollectInChildren(list, includeInactive);
        }
        public Component[] GetComponentsInChildren(Type type) { return GetComponentsInChildren(type, false); }
        public Component[] GetComponentsInChildren(Type type, bool includeInactive)
        {
            var list = new List<Component>();
            CollectInChildren(list, includeInactive);
            list.RemoveAll(c => !type.IsInstanceOfType(c));
            return list.ToArray();
        }
        public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }
        public T[] GetComponentsInChildren<T>(bool includeInactive) { var list = new List<T>(); CollectInChildren(list, includeInactive); return list.ToArray(); }
        public void GetComponentsInChildren<T>(bool includeInactive, List<T> results) { results.Clear(); CollectInChildren(results, includeInactive); }
        public void GetComponentsInChildren<T>(List<T> results) { GetComponentsInChildren(false, results); }

        public Component GetComponentInParent(Type type)
        {
            for (Transform t = m_Transform; t != null; t = t.m_Parent)
            {
                if (!t.m_GameObject.activeInHierarchy) continue;
                Component c = t.m_GameObject.FindComponent(type);
                if (c != null) return c;
            }
            return null;
        }
        public T GetComponentInParent<T>() { return (T)(object)GetComponentInParent(typeof(T)); }
        public T[] GetComponentsInParent<T>() { return GetComponentsInParent<T>(false); }
        public T[] GetComponentsInParent<T>(bool includeInactive)
        {
            var list = new List<T>();
            for (Transform t = m_Transform; t != null; t = t.m_Parent)
            {
                if (!includeInactive && !t.m_GameObject.activeInHierarchy) continue;
                foreach (Component c in t.m_GameObject.m_Components) if (!c.m_Destroyed && c is T) list.Add((T)(object)c);
            }
            return list.ToArray();
        }

        // ---- messages ----
        public void SendMessage(string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver); }
        public void SendMessage(string methodName, object value) { SendMessage(methodName, value, SendMessageOptions.RequireReceiver); }
        public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }
        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            if (!Deliver(methodName, value) && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }
        public void BroadcastMessage(string methodName) { BroadcastMessage(methodName, null, SendMessageOptions.RequireReceiver); }
        public void BroadcastMessage(string methodName, object parameter) { BroadcastMessage(methodName, parameter, SendMessageOptions.RequireReceiver); }
        public void BroadcastMessage(string methodName, SendMessageOptions options) { BroadcastMessage(methodName, null, options); }
        public void BroadcastMessage(string methodName, object parameter, SendMessageOptions options)
        {
            if (!Broadcast(methodName, parameter) && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("BroadcastMessage " + methodName + " has no receiver!");
        }
        bool Broadcast(string methodName, object parameter)
        {
            bool any = Deliver(methodName, parameter);
            foreach (Transform t in m_Transform.m_Children.ToArray()) any |= t.m_GameObject.Broadcast(methodName, parameter);
            return any;
        }

        // Calls the named method (0 or 1 parameter, any access) on each MonoBehaviour of an active object.
        internal bool Deliver(string methodName, object value)
        {
            if (m_Destroyed || !activeInHierarchy) return false;
            bool any = false;
            foreach (Component c in m_Components.ToArray())
            {
                if (c.m_Destroyed || !(c is MonoBehaviour)) continue;
                MethodInfo m = Reflect.FindMethod(c.GetType(), methodName, value);
                if (m == null) continue;
                any = true;
                Reflect.Call(c, m, m.GetParameters().Length == 0 ? null : new[] { value });
            }
            return any;
        }

        // ---- finding ----
        public static GameObject Find(string name)
        {
            if (string.IsNullOrEmpty(name)) return null;
            bool rootOnly = name[0] == '/';
            string path = rootOnly ? name.Substring(1) : name;
            int slash = path.IndexOf('/');
            string first = slash < 0 ? path : path.Substring(0, slash);
            foreach (GameObject go in EngineLoop.AllSceneObjects(rootOnly))
            {
                if (go.m_Name != first || !go.activeInHierarchy) continue;
                if (slash < 0) return go;
                Transform t = go.m_Transform.FindPath(path.Substring(slash + 1), false);
                if (t != null && t.m_GameObject.activeInHierarchy) return t.m_GameObject;
            }
            return null;
        }
    }

    public class Component : Object
    {
        // The object a component is being added to, so that its constructor already sees gameObject.
        [ThreadStatic] internal static GameObject s_Pending;
        [ThreadStatic] internal static Type s_PendingType;
        internal GameObject m_GameObject;

        public Component() { if (GetType() == s_PendingType) m_GameObject = s_Pending; }

        public GameObject gameObject { get { return m_GameObject; } }
        public Transform transform { get { return (object)m_GameObject == null ? null : m_GameObject.transform; } }
        public string tag { get { return m_GameObject.tag; } set { m_GameObject.tag = value; } }
        public bool CompareTag(string t) { return m_GameObject.CompareTag(t); }
        [Obsolete] public bool active { get { return m_GameObject.active; } set { m_GameObject.active = value; } }
        [Obsolete] public Renderer renderer { get { return m_GameObject.renderer; } }
        [Obsolete] public Collider collider { get { return m_GameObject.collider; } }
        [Obsolete] public ParticleSystem particleSystem { get { return GetComponent<ParticleSystem>(); } }
        [Obsolete] public Camera camera { get { return GetComponent<Camera>(); } }
        [Obsolete] public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }

        public Component GetComponent(Type type) { return m_GameObject.GetComponent(type); }
        public T GetComponent<T>() { return m_GameObject.GetComponent<T>(); }
        public Component GetComponent(string type) { return m_GameObject.GetComponent(type); }
        public Component[] GetComponents(Type type) { return m_GameObject.GetComponents(type); }
        public T[] GetComponents<T>() { return m_GameObject.GetComponents<T>(); }
        public void GetComponents<T>(List<T> results) { m_GameObject.GetComponents(results); }
        public Component GetComponentInChildren(Type t) { return m_GameObject.GetComponentInChildren(t); }
        public Component GetComponentInChildren(Type t, bool includeInactive) { return m_GameObject.GetComponentInChildren(t, includeInactive); }
        public T GetComponentInChildren<T>() { return m_GameObject.GetComponentInChildren<T>(); }
        public T GetComponentInChildren<T>(bool includeInactive) { return m_GameObject.GetComponentInChildren<T>(includeInactive); }
        public Component[] GetComponentsInChildren(Type t) { return m_GameObject.GetComponentsInChildren(t); }
        public Component[] GetComponentsInChildren(Type t, bool includeInactive) { return m_GameObject.GetComponentsInChildren(t, includeInactive); }
        public T[] GetComponentsInChildren<T>() { return m_GameObject.GetComponentsInChildren<T>(); }
        public T[] GetComponentsInChildren<T>(bool includeInactive) { return m_GameObject.GetComponentsInChildren<T>(includeInactive); }
        public void GetComponentsInChildren<T>(bool includeInactive, List<T> results) { m_GameObject.GetComponentsInChildren(includeInactive, results); }
        public void GetComponentsInChildren<T>(List<T> results) { m_GameObject.GetComponentsInChildren(results); }
        public Component GetComponentInParent(Type t) { return m_GameObject.GetComponentInParent(t); }
        public T GetComponentInParent<T>() { return m_GameObject.GetComponentInParent<T>(); }
        public T[] GetComponentsInParent<T>() { return m_GameObject.GetComponentsInParent<T>(); }
        public T[] GetComponentsInParent<T>(bool includeInactive) { return m_GameObject.GetComponentsInParent<T>(includeInactive); }

        public void SendMessage(string methodName) { m_GameObject.SendMessage(methodName); }
        public void SendMessage(string methodName, object value) { m_GameObject.SendMessage(methodName, value); }
        public void SendMessage(string methodName, SendMessageOptions options) { m_GameObject.SendMessage(methodName, options); }
        public void SendMessage(string methodName, object value, SendMessageOptions options) { m_GameObject.SendMessage(methodName, value, options); }
        public void BroadcastMessage(string methodName) { m_GameObject.BroadcastMessage(methodName); }
        public void BroadcastMessage(string methodName, object parameter) { m_GameObject.BroadcastMessage(methodName, parameter); }
        public void BroadcastMessage(string methodName, SendMessageOptions options) { m_GameObject.BroadcastMessage(methodName, options); }
        public void BroadcastMessage(string methodName, object parameter, SendMessageOptions options) { m_GameObject.BroadcastMessage(methodName, parameter, options); }
    }

    public class Behaviour : Component
    {
        internal bool m_Enabled = true;
        public bool enabled
        {
            get { return m_Enabled; }
            set
            {
                if (m_Enabled == value) return;
                m_Enabled = value;
                MonoBehaviour b = this as MonoBehaviour;
                if (b != null && !m_Destroyed && m_GameObject.m_Live) { if (value) b.Activate(); else b.Deactivate(false); }
            }
        }
    }

    // Reflection helpers for calling the game's methods by name, whatever their access.
    internal static class Reflect
    {
        const BindingFlags All = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
        static readonly Dictionary<string, MethodInfo> s_Cache = new Dictionary<string, MethodInfo>();

        // The most derived method of that name taking no parameter (or, when value is given, one parameter).
        public static MethodInfo FindMethod(Type type, string name, object value)
        {
            string key = type.AssemblyQualifiedName + ":" + name + ":" + (value == null ? "" : value.GetType().FullName);
            MethodInfo found;
            if (s_Cache.TryGetValue(key, out found)) return found;
            for (Type t = type; t != null && found == null; t = t.BaseType)
            {
                MethodInfo noArg = null, oneArg = null;
                foreach (MethodInfo m in t.GetMethods(All))
                {
                    if (m.Name != name || m.IsGenericMethodDefinition) continue;
                    ParameterInfo[] ps = m.GetParameters();
                    if (ps.Length == 1 && (value == null ? !ps[0].ParameterType.IsValueType : ps[0].ParameterType.IsInstanceOfType(value))) oneArg = m;
                    if (ps.Length == 0) noArg = m;
                }
                found = value != null ? (oneArg ?? noArg) : (noArg ?? oneArg);
            }
            s_Cache[key] = found;
            return found;
        }

        public static object Call(object target, MethodInfo m, object[] args)
        {
            try { return m.Invoke(target, args); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException); return null; }
        }

        internal static void Reset() { s_Cache.Clear(); }
    }
}
