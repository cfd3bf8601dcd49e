// Part of the Unity engine's stand-in: the player loop (frames, scene roots, start queue, coroutines, Invoke, Destroy).
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class EngineLoop
    {
        internal enum Phase { Fixed, Update, EndOfFrame }

        // One frame is this long in game time.
        public const float FrameStep = 1f / 30f;

        internal static readonly List<Transform> RootTransforms = new List<Transform>();
        static readonly List<MonoBehaviour> s_Behaviours = new List<MonoBehaviour>();
        static readonly List<MonoBehaviour> s_StartQueue = new List<MonoBehaviour>();
        static readonly List<Coroutine> s_Coroutines = new List<Coroutine>();
        static readonly List<InvokeEntry> s_Invokes = new List<InvokeEntry>();
        static readonly List<KeyValuePair<Object, float>> s_DestroyQueue = new List<KeyValuePair<Object, float>>();
        static string s_PendingLevel;
        static AsyncOperation s_PendingLevelOp;

        class InvokeEntry
        {
            public MonoBehaviour Owner; public string Method; public float Time; public float Repeat; public bool Cancelled;
        }

        /// <summary>Application.dataPath and the paths made from it; persistentDataPath holds PlayerPrefs.</summary>
        public static void SetPaths(string dataPath, string persistentDataPath)
        {
            Application.s_DataPath = dataPath;
            Application.s_StreamingAssetsPath = dataPath + "/StreamingAssets";
            Application.s_PersistentDataPath = persistentDataPath;
            Application.s_TemporaryCachePath = persistentDataPath + "/cache";
            PlayerPrefs.Unload();
        }

        /// <summary>True once the game called Application.Quit.</summary>
        public static bool QuitRequested { get; internal set; }

        public static void RunFrames(int n) { for (int i = 0; i < n; i++) RunFrame(); }

        /// <summary>The pointer (mouse button 0) at a screen point, pressed or released, as Input reads it in the next frame.</summary>
        public static void Pointer(Vector3 screenPoint, bool pressed)
        {
            Input.s_MousePosition = screenPoint;
            Input.s_Down[0] = pressed && !Input.s_Buttons[0];
            Input.s_Up[0] = !pressed && Input.s_Buttons[0];
            Input.s_Buttons[0] = pressed;
        }

        /// <summary>One frame: FixedUpdate, Start, Update, Invoke, coroutines, LateUpdate, end-of-frame waits, destroys.</summary>
        public static void RunFrame()
        {
            Time.BeginFrame(FrameStep);
            while (Time.s_FixedTime + Time.fixedDeltaTime <= Time.s_Time)
            {
                Time.s_FixedTime += Time.fixedDeltaTime;
                RunStarts();
                CallAll("FixedUpdate");
                RunCoroutines(Phase.Fixed);
            }
            RunStarts();
            CallAll("Update");
            RunInvokes();
            RunCoroutines(Phase.Update);
            RunStarts();
            CallAll("LateUpdate");
            Input.s_Down[0] = Input.s_Up[0] = false;   // a press or a release lasts one frame
            RunCoroutines(Phase.EndOfFrame);
            RunDestroys();
            if (s_PendingLevel != null) FinishLevelLoad();
        }

        /// <summary>Drops every object (their OnDisable/OnDestroy run) and the engine's static state.</summary>
        public static void Reset()
        {
            foreach (Transform t in RootTransforms.ToArray())
                try { DestroyNow(t.m_GameObject); } catch (Exception e) { Debug.LogException(e); }
            RootTransforms.Clear();
            s_Behaviours.Clear(); s_StartQueue.Clear(); s_Coroutines.Clear(); s_Invokes.Clear(); s_DestroyQueue.Clear();
            s_PendingLevel = null; s_PendingLevelOp = null;
            QuitRequested = false;
            PlayerPrefs.Unload();
            Time.Reset();
            Random.Reset();
            Resources.Reset();
            Application.Reset();
            Input.Reset();
            Screen.Reset();
            Camera.Reset();
        }

        // ---- scene roots ----
        internal static void AddRoot(GameObject go)
        {
            if (go.m_InRoots || go.m_IsAsset) return;
            go.m_InRoots = true;
            RootTransforms.Add(go.transform);
        }
        internal static void RemoveRoot(GameObject go)
        {
            if (!go.m_InRoots) return;
            go.m_InRoots = false;
            RootTransforms.Remove(go.transform);
        }

        // Every scene object, depth first in hierarchy order (only the roots when rootsOnly).
        internal static IEnumerable<GameObject> AllSceneObjects(bool rootsOnly)
        {
            var stack = new Stack<Transform>();
            for (int i = RootTransforms.Count - 1; i >= 0; i--) stack.Push(RootTransforms[i]);
            while (stack.Count > 0)
            {
                Transform t = stack.Pop();
                if (t.m_GameObject.m_Destroyed) continue;
                yield return t.m_GameObject;
                if (rootsOnly) continue;
                for (int i = t.m_Children.Count - 1; i >= 0; i--) stack.Push(t.m_Children[i]);
            }
        }

        // Scene objects (GameObjects or components) of a type, on active objects unless includeInactive.
        internal static IEnumerable<Object> LiveObjects(Type type, bool includeInactive)
        {
            foreach (GameObject go in new List<GameObject>(AllSceneObjects(false)))
            {
                if (!includeInactive && !go.activeInHierarchy) continue;
                if (type.IsInstanceOfType(go)) { yield return go; continue; }
                foreach (Component c in go.m_Components.ToArray())
                    if (!c.m_Destroyed && type.IsInstanceOfType(c)) yield return c;
            }
        }

        // ---- behaviours ----
        internal static void Register(MonoBehaviour b) { s_Behaviours.Add(b); }
        internal static void QueueStart(MonoBehaviour b) { s_StartQueue.Add(b); }

        static void RunStarts()
        {
            while (s_StartQueue.Count > 0)
            {
                MonoBehaviour[] batch = s_StartQueue.ToArray();
                s_StartQueue.Clear();
                foreach (MonoBehaviour b in batch)
                {
                    b.m_StartQueued = false;
                    if (b.m_Destroyed || b.m_Started) continue;
                    if (!b.m_EnableCalled) continue;   // queued again when next enabled
                    b.m_Started = true;
                    System.Collections.IEnumerator e = b.CallMessage("Start") as System.Collections.IEnumerator;
                    if (e != null && !b.m_Destroyed) b.StartCoroutine(e);
                }
            }
        }

        static void CallAll(string message)
        {
            s_Behaviours.RemoveAll(b => b.m_Destroyed);
            foreach (MonoBehaviour b in s_Behaviours.ToArray())
            {
                if (b.m_Destroyed || !b.m_EnableCalled || !b.m_Started) continue;
                MethodInfo m = Hooks.Get(b.GetType(), message);
                if (m != null) Reflect.Call(b, m, null);
            }
        }

        // Calls a message on every live behaviour (OnApplicationQuit, OnLevelWasLoaded...).
        internal static void Broadcast(string message, object arg)
        {
            foreach (MonoBehaviour b in s_Behaviours.ToArray())
            {
                if (b.m_Destroyed || !b.m_GameObject.m_Live) continue;
                MethodInfo m = Reflect.FindMethod(b.GetType(), message, arg);
                if (m != null) Reflect.Call(b, m, m.GetParameters().Length == 0 ? null : new[] { arg });
            }
        }

        // ---- coroutines ----
        internal static void AddCoroutine(Coroutine c) { s_Coroutines.Add(c); }
        internal static void StopCoroutines(MonoBehaviour owner, Predicate<Coroutine> match)
        {
            foreach (Coroutine c in s_Coroutines)
                if (ReferenceEquals(c.m_Owner, owner) && match(c)) c.m_Done = true;
        }
        static void RunCoroutines(Phase phase)
        {
            foreach (Coroutine c in s_Coroutines.ToArray())
            {
                if (c.m_Done) continue;
                if (c.m_Owner.m_Destroyed) { c.m_Done = true; continue; }
                if (c.Ready(phase)) c.Step(phase);
            }
            s_Coroutines.RemoveAll(c => c.m_Done);
        }

        // ---- Invoke ----
        internal static void AddInvoke(MonoBehaviour owner, string method, float delay, float repeat)
        {
            s_Invokes.Add(new InvokeEntry { Owner = owner, Method = method, Time = Time.time + delay, Repeat = repeat });
        }
        internal static void CancelInvokes(MonoBehaviour owner, string method)
        {
            foreach (InvokeEntry e in s_Invokes)
                if (ReferenceEquals(e.Owner, owner) && (method == null || e.Method == method)) e.Cancelled = true;
        }
        internal static bool IsInvoking(MonoBehaviour owner, string method)
        {
            foreach (InvokeEntry e in s_Invokes)
                if (!e.Cancelled && ReferenceEquals(e.Owner, owner) && (method == null || e.Method == method)) return true;
            return false;
        }
        static void RunInvokes()
        {
            foreach (InvokeEntry e in s_Invokes.ToArray())
            {
                if (e.Cancelled || e.Owner.m_Destroyed) { e.Cancelled = true; continue; }
                if (Time.time < e.Time) continue;
                if (e.Repeat > 0f) e.Time += e.Repeat; else e.Cancelled = true;
                MethodInfo m = Hooks.Get(e.Owner.GetType(), e.Method);
                if (m == null) Debug.LogError("Trying to Invoke method: " + e.Owner.GetType().Name + "." + e.Method + " couldn't be called.");
                else Reflect.Call(e.Owner, m, null);
            }
            s_Invokes.RemoveAll(e => e.Cancelled);
        }

        // ---- Destroy ----
        internal static void ScheduleDestroy(Object obj, float at) { s_DestroyQueue.Add(new KeyValuePair<Object, float>(obj, at)); }
        static void RunDestroys()
        {
            var due = new List<Object>();
            s_DestroyQueue.RemoveAll(p => { if (p.Value <= Time.time) { due.Add(p.Key); return true; } return false; });
            foreach (Object o in due) DestroyNow(o);
        }

        internal static void DestroyNow(Object obj)
        {
            if (obj.m_Destroyed) return;
            GameObject go = obj as GameObject;
            Component comp = obj as Component;
            if (go != null)
            {
                if (go.m_Dying) return;
                go.m_Dying = true;
                go.RefreshLive();
                DestroyHierarchy(go);
                go.transform.Detach();
            }
            else if (comp != null)
            {
                MonoBehaviour b = comp as MonoBehaviour;
                if (b != null)
                {
                    if (b.m_EnableCalled) b.Deactivate(true);
                    b.StopAllCoroutines();
                    if (b.m_Awoken) b.CallMessage("OnDestroy");
                }
                comp.m_Destroyed = true;
                if (comp.m_GameObject != null) comp.m_GameObject.m_Components.Remove(comp);
            }
            else obj.m_Destroyed = true;
        }

        static void DestroyHierarchy(GameObject go)
        {
            foreach (Component c in go.m_Components.ToArray())
            {
                MonoBehaviour b = c as MonoBehaviour;
                if (b != null && !b.m_Destroyed)
                {
                    b.StopAllCoroutines();
                    if (b.m_Awoken) b.CallMessage("OnDestroy");
                }
            }
            foreach (Transform child in go.transform.m_Children.ToArray()) DestroyHierarchy(child.m_GameObject);
            foreach (Component c in go.m_Components) c.m_Destroyed = true;
            go.m_Destroyed = true;
        }

        // ---- levels ----
        internal static AsyncOperation LoadLevel(string name)
        {
            s_PendingLevel = name;
            s_PendingLevelOp = new AsyncOperation();
            return s_PendingLevelOp;
        }
        static void FinishLevelLoad()
        {
            string name = s_PendingLevel;
            s_PendingLevel = null;
            // Finishing a load only destroys the roots not flagged m_DontDestroy and records the
            // level name. No objects of the named level are created here, unlike Unity, which
            // builds that scene's contents.
            foreach (Transform t in RootTransforms.ToArray())
                if (!t.m_GameObject.m_DontDestroy) DestroyNow(t.m_GameObject);
            Application.s_LoadedLevelName = name;
            s_PendingLevelOp.m_Done = true;
            // The message always carries 0 as its argument, whereas Unity passes the index of the
            // level that was just loaded.
            Broadcast("OnLevelWasLoaded", 0);
        }
    }
}
