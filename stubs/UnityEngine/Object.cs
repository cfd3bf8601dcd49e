// Part of the Unity engine's stand-in: UnityEngine.Object (identity, destroyed-means-null, Instantiate, Destroy, Find).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        static int s_NextID;
        int m_InstanceID;
        internal string m_Name = "";
        internal bool m_Destroyed;

        public Object() { m_InstanceID = ++s_NextID; }

        public HideFlags hideFlags { get; set; }

        public string name
        {
            get { Component c = this as Component; return c != null && (object)c.m_GameObject != null ? c.m_GameObject.m_Name : m_Name; }
            set { Component c = this as Component; if (c != null && (object)c.m_GameObject != null) c.m_GameObject.m_Name = value; else m_Name = value; }
        }

        /// <summary>
        /// Ids here start at 1 and only increase for every object, while Unity gives objects
        /// created at runtime negative ids.
        /// </summary>
        public int GetInstanceID() { return m_InstanceID; }

        static bool IsNull(Object o) { return (object)o == null || o.m_Destroyed; }
        public static bool operator ==(Object a, Object b)
        {
            bool an = IsNull(a), bn = IsNull(b);
            if (an || bn) return an && bn;
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public static implicit operator bool(Object o) { return !IsNull(o); }
        // As in Unity: a destroyed object equals itself (and null), so lists still find and remove it.
        public override bool Equals(object o) { Object other = o as Object; return (o == null || (object)other != null) && this == other; }
        public override int GetHashCode() { return m_InstanceID; }
        public override string ToString() { return name + " (" + GetType().FullName + ")"; }

        // ---- Instantiate ----
        public static Object Instantiate(Object original) { return CloneOf(original, null, false, null, null); }
        public static Object Instantiate(Object original, Transform parent) { return CloneOf(original, parent, false, null, null); }
        public static Object Instantiate(Object original, Transform parent, bool instantiateInWorldSpace) { return CloneOf(original, parent, instantiateInWorldSpace, null, null); }
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return CloneOf(original, null, false, position, rotation); }
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation, Transform parent) { return CloneOf(original, parent, false, position, rotation); }
        public static T Instantiate<T>(T original) where T : Object { return (T)CloneOf(original, null, false, null, null); }
        public static T Instantiate<T>(T original, Transform parent) where T : Object { return (T)CloneOf(original, parent, false, null, null); }
        public static T Instantiate<T>(T original, Transform parent, bool worldPositionStays) where T : Object { return (T)CloneOf(original, parent, worldPositionStays, null, null); }
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object { return (T)CloneOf(original, null, false, position, rotation); }
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object { return (T)CloneOf(original, parent, false, position, rotation); }

        static Object CloneOf(Object original, Transform parent, bool worldStays, Vector3? position, Quaternion? rotation)
        {
            if (IsNull(original)) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject srcGo = original as GameObject;
            Component srcComp = original as Component;
            if (srcComp != null) srcGo = srcComp.gameObject;
            if (srcGo == null)
            {
                // A non-GameObject original is copied with MemberwiseClone, so reference-type
                // fields such as arrays and Lists are shared with the original, while Unity
                // deep-copies an object's serialized data.
                Object copy = (Object)original.MemberwiseClone();
                copy.m_InstanceID = ++s_NextID;
                copy.m_Name = original.m_Name + "(Clone)";
                return copy;
            }
            var map = new Dictionary<Object, Object>();
            GameObject clone = CloneHierarchy(srcGo, map);
            foreach (var pair in map) CopyFields(pair.Key, pair.Value, map);
            clone.m_Name = srcGo.m_Name + "(Clone)";
            Transform src = srcGo.transform, t = clone.transform;
            if (position.HasValue)
            {
                t.SetParent(parent, false);
                t.position = position.Value;
                t.rotation = rotation.Value;
            }
            else if (parent != null)
            {
                if (worldStays) { t.SetParent(parent, false); t.position = src.position; t.rotation = src.rotation; }
                else t.SetParent(parent, false);
            }
            else
            {
                t.m_LocalPosition = src.position; t.m_LocalRotation = src.rotation; t.m_LocalScale = src.m_LocalScale;
                EngineLoop.AddRoot(clone);
            }
            clone.RefreshLive();
            return srcComp != null ? map[srcComp] : clone;
        }

        static GameObject CloneHierarchy(GameObject src, Dictionary<Object, Object> map)
        {
            GameObject go = new GameObject(src.m_Name, true);
            go.m_ActiveSelf = src.m_ActiveSelf;
            go.m_Placeholder = src.m_Placeholder;
            go.layer = src.layer;
            go.tag = src.tag;
            map[src] = go;
            Transform st = src.transform, t = go.transform;
            map[st] = t;
            t.m_LocalPosition = st.m_LocalPosition; t.m_LocalRotation = st.m_LocalRotation; t.m_LocalScale = st.m_LocalScale;
            foreach (Component c in src.m_Components.ToArray())
            {
                if (c is Transform || c.m_Destroyed) continue;
                map[c] = go.CreateComponent(c.GetType());
            }
            foreach (Transform child in st.m_Children.ToArray())
            {
                if (child.m_GameObject.m_Destroyed) continue;
                GameObject cc = CloneHierarchy(child.m_GameObject, map);
                cc.transform.m_Parent = t;
                t.m_Children.Add(cc.transform);
            }
            return go;
        }

        static readonly Dictionary<Type, FieldInfo[]> s_FieldCache = new Dictionary<Type, FieldInfo[]>();

        // Fields copied on Instantiate. The game's types: what Unity serializes (public or [SerializeField],
        // of a serializable type, not [NonSerialized]); the engine's own components: all their state.
        static FieldInfo[] CopiedFields(Type type)
        {
            FieldInfo[] result;
            if (s_FieldCache.TryGetValue(type, out result)) return result;
            var list = new List<FieldInfo>();
            Assembly engine = typeof(Object).Assembly;
            for (Type t = type; t != null && t != typeof(object) && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component) && t != typeof(Object) && t != typeof(Transform); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute), false)) continue;
                    if (t.Assembly != engine && !((f.IsPublic || f.IsDefined(typeof(SerializeField), true)) && Serializable(f.FieldType))) continue;
                    list.Add(f);
                }
            }
            result = list.ToArray();
            s_FieldCache[type] = result;
            return result;
        }

        // Primitives, enums, strings, the engine's values and objects, [Serializable] types, and arrays/Lists of these.
        static bool Serializable(Type t)
        {
            if (t.IsArray) return t.GetArrayRank() == 1 && SerializableElement(t.GetElementType());
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return SerializableElement(t.GetGenericArguments()[0]);
            return SerializableElement(t);
        }
        static bool SerializableElement(Type t)
        {
            if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t)) return true;
            if (t.Assembly == typeof(Object).Assembly) return t.IsValueType;
            return !t.IsAbstract && !t.IsInterface && !t.IsGenericType && !typeof(Delegate).IsAssignableFrom(t)
                && t.IsDefined(typeof(SerializableAttribute), false);
        }

        static void CopyFields(Object src, Object dst, Dictionary<Object, Object> map)
        {
            if (src is GameObject || src is Transform) return;
            Behaviour sb = src as Behaviour;
            if (sb != null) ((Behaviour)dst).m_Enabled = sb.m_Enabled;
            foreach (FieldInfo f in CopiedFields(src.GetType()))
                f.SetValue(dst, Remap(f.GetValue(src), map, 0));
        }

        // A field's value for the clone: references into the cloned hierarchy point to the clones; arrays,
        // Lists and [Serializable] objects are copied, as Unity copies them.
        static object Remap(object v, Dictionary<Object, Object> map, int depth)
        {
            if (v == null || depth > 10) return null;
            Object o = v as Object;
            if (o != null) { Object n; return map.TryGetValue(o, out n) ? n : v; }
            Type vt = v.GetType();
            if (vt.IsPrimitive || vt.IsEnum || v is string || vt.Assembly == typeof(Object).Assembly) return v;
            Array arr = v as Array;
            if (arr != null)
            {
                Array na = (Array)arr.Clone();
                for (int i = 0; i < na.Length; i++) na.SetValue(Remap(arr.GetValue(i), map, depth + 1), i);
                return na;
            }
            if (vt.IsGenericType && vt.GetGenericTypeDefinition() == typeof(List<>))
            {
                IList src = (IList)v, nl = (IList)Activator.CreateInstance(vt);
                foreach (object e in src) nl.Add(Remap(e, map, depth + 1));
                return nl;
            }
            if (!vt.IsDefined(typeof(SerializableAttribute), false)) return v;
            object copy = vt.IsValueType ? v : vt.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null
                ? Activator.CreateInstance(vt, true) : System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(vt);
            foreach (FieldInfo f in CopiedFields(vt)) f.SetValue(copy, Remap(f.GetValue(v), map, depth + 1));
            return copy;
        }

        // ---- Destroy ----
        public static void Destroy(Object obj) { Destroy(obj, 0f); }
        public static void Destroy(Object obj, float t)
        {
            if (IsNull(obj)) return;
            if (obj is Transform) { Debug.LogError("Destroying the transform component is not permitted. Destroy the GameObject instead."); return; }
            EngineLoop.ScheduleDestroy(obj, Time.time + t);
        }
        public static void DestroyImmediate(Object obj) { DestroyImmediate(obj, false); }
        /// <summary>
        /// allowDestroyingAssets is ignored, so any object is destroyed, while Unity refuses to
        /// destroy assets unless the flag is true.
        /// </summary>
        public static void DestroyImmediate(Object obj, bool allowDestroyingAssets)
        {
            if (IsNull(obj)) return;
            if (obj is Transform) { Debug.LogError("Destroying the transform component is not permitted. Destroy the GameObject instead."); return; }
            EngineLoop.DestroyNow(obj);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            if (IsNull(target)) return;
            GameObject go = target as GameObject;
            Component c = target as Component;
            if (c != null) go = c.gameObject;
            if (go != null) go.transform.root.gameObject.m_DontDestroy = true;
        }

        // ---- Find ----
        public static Object FindObjectOfType(Type type)
        {
            foreach (Object o in EngineLoop.LiveObjects(type, false)) return o;
            return null;
        }
        public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }
        public static Object[] FindObjectsOfType(Type type) { return new List<Object>(EngineLoop.LiveObjects(type, false)).ToArray(); }
        public static T[] FindObjectsOfType<T>() where T : Object
        {
            var list = new List<T>();
            foreach (Object o in EngineLoop.LiveObjects(typeof(T), false)) list.Add((T)o);
            return list.ToArray();
        }

        internal void MarkDestroyed() { m_Destroyed = true; }
    }
}
