// Part of the Unity engine's stand-in: MonoBehaviour (lifecycle messages, coroutines, Invoke) and yield instructions.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        internal bool m_Awoken, m_Started, m_EnableCalled, m_StartQueued;

        public static void print(object message) { Debug.Log(message); }

        // The object became live (or the behaviour was added to / enabled on a live object).
        internal void Activate()
        {
            if (!m_Awoken)
            {
                m_Awoken = true;
                EngineLoop.Register(this);
                CallMessage("Awake");
                if (m_Destroyed || !m_GameObject.m_Live) return;
            }
            if (m_Enabled && !m_EnableCalled)
            {
                m_EnableCalled = true;
                CallMessage("OnEnable");
                if (!m_Started && !m_StartQueued) { m_StartQueued = true; EngineLoop.QueueStart(this); }
            }
        }
        internal void Deactivate(bool objectDeactivated)
        {
            if (m_EnableCalled) { m_EnableCalled = false; CallMessage("OnDisable"); }
            if (objectDeactivated) StopAllCoroutines();
        }

        internal object CallMessage(string name)
        {
            MethodInfo m = Hooks.Get(GetType(), name);
            return m == null ? null : Reflect.Call(this, m, null);
        }

        // ---- coroutines ----
        public Coroutine StartCoroutine(IEnumerator routine) { return StartCoroutine(routine, null); }
        public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }
        public Coroutine StartCoroutine(string methodName, object value)
        {
            MethodInfo m = Reflect.FindMethod(GetType(), methodName, value);
            if (m == null || !typeof(IEnumerator).IsAssignableFrom(m.ReturnType))
            {
                Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
                return null;
            }
            IEnumerator e = (IEnumerator)Reflect.Call(this, m, m.GetParameters().Length == 0 ? null : new[] { value });
            return e == null ? null : StartCoroutine(e, methodName);
        }
        Coroutine StartCoroutine(IEnumerator routine, string methodName)
        {
            if (routine == null) throw new NullReferenceException("routine is null");
            if (m_Destroyed || !m_GameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + name + "' is inactive!");
                return null;
            }
            Coroutine c = new Coroutine(this, routine, methodName);
            EngineLoop.AddCoroutine(c);
            c.Step(EngineLoop.Phase.Update);
            return c;
        }
        public void StopCoroutine(IEnumerator routine) { EngineLoop.StopCoroutines(this, c => ReferenceEquals(c.m_Routine, routine)); }
        public void StopCoroutine(Coroutine routine) { if (routine != null) EngineLoop.StopCoroutines(this, c => ReferenceEquals(c, routine)); }
        public void StopCoroutine(string methodName) { EngineLoop.StopCoroutines(this, c => c.m_MethodName == methodName); }
        public void StopAllCoroutines() { EngineLoop.StopCoroutines(this, c => true); }

        // ---- Invoke ----
        public void Invoke(string methodName, float time) { EngineLoop.AddInvoke(this, methodName, time, -1f); }
        public void InvokeRepeating(string methodName, float time, float repeatRate) { EngineLoop.AddInvoke(this, methodName, time, repeatRate); }
        public void CancelInvoke() { EngineLoop.CancelInvokes(this, null); }
        public void CancelInvoke(string methodName) { EngineLoop.CancelInvokes(this, methodName); }
        public bool IsInvoking() { return EngineLoop.IsInvoking(this, null); }
        public bool IsInvoking(string methodName) { return EngineLoop.IsInvoking(this, methodName); }
    }

    // Lifecycle messages: parameterless methods of that name, any access, most derived first.
    internal static class Hooks
    {
        static readonly Dictionary<Type, Dictionary<string, MethodInfo>> s_Cache = new Dictionary<Type, Dictionary<string, MethodInfo>>();
        public static MethodInfo Get(Type type, string name)
        {
            Dictionary<string, MethodInfo> byName;
            if (!s_Cache.TryGetValue(type, out byName)) s_Cache[type] = byName = new Dictionary<string, MethodInfo>();
            MethodInfo found;
            if (byName.TryGetValue(name, out found)) return found;
            for (Type t = type; t != null && t != typeof(MonoBehaviour) && found == null; t = t.BaseType)
                found = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
            byName[name] = found;
            return found;
        }
    }

    public class YieldInstruction { }

    public sealed class Coroutine : YieldInstruction
    {
        enum Wait { NextFrame, Seconds, EndOfFrame, Fixed, Other, Custom, Async }
        internal readonly MonoBehaviour m_Owner;
        internal readonly IEnumerator m_Routine;
        internal readonly string m_MethodName;
        internal bool m_Done;
        Wait m_Kind;
        object m_On;
        float m_ResumeAt;
        int m_LastFrame;
        EngineLoop.Phase m_LastPhase;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            m_Owner = owner; m_Routine = routine; m_MethodName = methodName;
        }

        internal bool Ready(EngineLoop.Phase phase)
        {
            bool later = Time.frameCount > m_LastFrame;
            switch (m_Kind)
            {
                case Wait.NextFrame: return phase == EngineLoop.Phase.Update && later;
                case Wait.Seconds: return phase == EngineLoop.Phase.Update && later && Time.time >= m_ResumeAt;
                case Wait.EndOfFrame: return phase == EngineLoop.Phase.EndOfFrame && (later || m_LastPhase != EngineLoop.Phase.EndOfFrame);
                case Wait.Fixed: return phase == EngineLoop.Phase.Fixed && (later || m_LastPhase != EngineLoop.Phase.Fixed);
                case Wait.Other: return ((Coroutine)m_On).m_Done;
                case Wait.Custom: return phase == EngineLoop.Phase.Update && later && !((CustomYieldInstruction)m_On).keepWaiting;
                case Wait.Async: return ((AsyncOperation)m_On).isDone;
            }
            return false;
        }

        internal void Step(EngineLoop.Phase phase)
        {
            m_LastFrame = Time.frameCount;
            m_LastPhase = phase;
            bool more;
            try { more = m_Routine.MoveNext(); }
            catch (Exception e) { Debug.LogException(e); more = false; }
            if (m_Done) return;
            if (!more) { m_Done = true; return; }
            object y = m_Routine.Current;
            m_On = y;
            if (y is WaitForSeconds) { m_Kind = Wait.Seconds; m_ResumeAt = Time.time + ((WaitForSeconds)y).m_Seconds; }
            else if (y is WaitForEndOfFrame) m_Kind = Wait.EndOfFrame;
            else if (y is WaitForFixedUpdate) m_Kind = Wait.Fixed;
            else if (y is Coroutine) m_Kind = Wait.Other;
            else if (y is AsyncOperation) m_Kind = Wait.Async;
            else if (y is CustomYieldInstruction) m_Kind = Wait.Custom;
            else if (y is IEnumerator)
            {
                Coroutine nested = m_Owner.StartCoroutine((IEnumerator)y);
                m_On = nested;
                m_Kind = nested != null ? Wait.Other : Wait.NextFrame;
            }
            else m_Kind = Wait.NextFrame;
        }
    }

    public class WaitForSeconds : YieldInstruction
    {
        internal float m_Seconds;
        public WaitForSeconds(float seconds) { m_Seconds = seconds; }
    }
    public sealed class WaitForEndOfFrame : YieldInstruction { }
    public sealed class WaitForFixedUpdate : YieldInstruction { }

    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current { get { return null; } }
        public bool MoveNext() { return keepWaiting; }
        public virtual void Reset() { }
    }
    public class WaitForSecondsRealtime : CustomYieldInstruction
    {
        readonly float m_Time;
        /// <summary>
        /// The deadline is never cleared once it passes, so yielding the same instance again does
        /// not wait, unlike Unity, which resets it when the wait ends.
        /// </summary>
        float m_Until = -1f;
        public WaitForSecondsRealtime(float time) { m_Time = time; }
        public override bool keepWaiting
        {
            get
            {
                if (m_Until < 0f) m_Until = Time.realtimeSinceStartup + m_Time;
                return Time.realtimeSinceStartup < m_Until;
            }
        }
    }
    public sealed class WaitUntil : CustomYieldInstruction
    {
        readonly Func<bool> m_Predicate;
        public WaitUntil(Func<bool> predicate) { m_Predicate = predicate; }
        public override bool keepWaiting { get { return !m_Predicate(); } }
    }
    public sealed class WaitWhile : CustomYieldInstruction
    {
        readonly Func<bool> m_Predicate;
        public WaitWhile(Func<bool> predicate) { m_Predicate = predicate; }
        public override bool keepWaiting { get { return m_Predicate(); } }
    }

    public class AsyncOperation : YieldInstruction
    {
        internal bool m_Done;
        public bool isDone { get { return m_Done; } }
        /// <summary>
        /// Progress jumps straight from 0 to 1 here, while Unity reports values in between during a
        /// load.
        /// </summary>
        public float progress { get { return m_Done ? 1f : 0f; } }
    }
}
