// Part of the Unity engine's stand-in: Transform (hierarchy, local/world placement through the parent chain).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum Space { World, Self }

    public class Transform : Component, IEnumerable
    {
        internal Transform m_Parent;
        internal readonly List<Transform> m_Children = new List<Transform>();
        internal Vector3 m_LocalPosition;
        internal Quaternion m_LocalRotation = Quaternion.identity;
        internal Vector3 m_LocalScale = Vector3.one;

        protected Transform() { }

        public Vector3 localPosition { get { return m_LocalPosition; } set { m_LocalPosition = value; } }
        public Quaternion localRotation { get { return m_LocalRotation; } set { m_LocalRotation = value.Normalized(); } }
        public Vector3 localScale { get { return m_LocalScale; } set { m_LocalScale = value; } }
        public Vector3 localEulerAngles { get { return m_LocalRotation.eulerAngles; } set { localRotation = Quaternion.Euler(value); } }

        public Vector3 position
        {
            get { return m_Parent != null ? m_Parent.TransformPoint(m_LocalPosition) : m_LocalPosition; }
            set { localPosition = m_Parent != null ? m_Parent.InverseTransformPoint(value) : value; }
        }
        public Quaternion rotation
        {
            get { return m_Parent != null ? m_Parent.rotation * m_LocalRotation : m_LocalRotation; }
            set { localRotation = m_Parent != null ? Quaternion.Inverse(m_Parent.rotation) * value : value; }
        }
        public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
        public Vector3 lossyScale { get { return m_Parent != null ? Vector3.Scale(m_Parent.lossyScale, m_LocalScale) : m_LocalScale; } }

        public Vector3 right { get { return rotation * Vector3.right; } }
        public Vector3 up { get { return rotation * Vector3.up; } }
        public Vector3 forward { get { return rotation * Vector3.forward; } set { rotation = Quaternion.LookRotation(value); } }

        public Matrix4x4 localToWorldMatrix
        {
            get
            {
                Matrix4x4 local = Matrix4x4.TRS(m_LocalPosition, m_LocalRotation, m_LocalScale);
                return m_Parent != null ? m_Parent.localToWorldMatrix * local : local;
            }
        }

        public Vector3 TransformPoint(Vector3 p)
        {
            Vector3 r = m_LocalPosition + m_LocalRotation * Vector3.Scale(m_LocalScale, p);
            return m_Parent != null ? m_Parent.TransformPoint(r) : r;
        }
        public Vector3 TransformPoint(float x, float y, float z) { return TransformPoint(new Vector3(x, y, z)); }
        public Vector3 InverseTransformPoint(Vector3 p)
        {
            Vector3 q = m_Parent != null ? m_Parent.InverseTransformPoint(p) : p;
            q = Quaternion.Inverse(m_LocalRotation) * (q - m_LocalPosition);
            return new Vector3(Div(q.x, m_LocalScale.x), Div(q.y, m_LocalScale.y), Div(q.z, m_LocalScale.z));
        }
        public Vector3 InverseTransformPoint(float x, float y, float z) { return InverseTransformPoint(new Vector3(x, y, z)); }
        static float Div(float a, float b) { return b == 0f ? 0f : a / b; }
        public Vector3 TransformDirection(Vector3 d) { return rotation * d; }

        public void Translate(Vector3 t) { Translate(t, Space.Self); }
        public void Translate(Vector3 t, Space relativeTo) { position += relativeTo == Space.World ? t : TransformDirection(t); }
        public void Translate(float x, float y, float z) { Translate(new Vector3(x, y, z), Space.Self); }
        public void Translate(float x, float y, float z, Space relativeTo) { Translate(new Vector3(x, y, z), relativeTo); }
        public void Translate(Vector3 t, Transform relativeTo) { position += relativeTo != null ? relativeTo.TransformDirection(t) : t; }

        public void Rotate(Vector3 euler) { Rotate(euler, Space.Self); }
        public void Rotate(Vector3 euler, Space relativeTo)
        {
            Quaternion q = Quaternion.Euler(euler);
            if (relativeTo == Space.Self) localRotation = m_LocalRotation * q;
            else rotation = q * rotation;
        }
        public void Rotate(float x, float y, float z) { Rotate(new Vector3(x, y, z), Space.Self); }
        public void Rotate(float x, float y, float z, Space relativeTo) { Rotate(new Vector3(x, y, z), relativeTo); }
        public void Rotate(Vector3 axis, float angle) { Rotate(axis, angle, Space.Self); }
        public void Rotate(Vector3 axis, float angle, Space relativeTo)
        {
            if (relativeTo == Space.Self) localRotation = m_LocalRotation * Quaternion.AngleAxis(angle, axis);
            else rotation = Quaternion.AngleAxis(angle, axis) * rotation;
        }
        public void RotateAround(Vector3 point, Vector3 axis, float angle)
        {
            Quaternion q = Quaternion.AngleAxis(angle, axis);
            position = point + q * (position - point);
            rotation = q * rotation;
        }
        public void LookAt(Transform target) { LookAt(target.position, Vector3.up); }
        public void LookAt(Transform target, Vector3 worldUp) { LookAt(target.position, worldUp); }
        public void LookAt(Vector3 worldPosition) { LookAt(worldPosition, Vector3.up); }
        public void LookAt(Vector3 worldPosition, Vector3 worldUp)
        {
            Vector3 d = worldPosition - position;
            if (d.sqrMagnitude > 1e-10f) rotation = Quaternion.LookRotation(d, worldUp);
        }

        // ---- hierarchy ----
        public Transform parent { get { return m_Parent; } set { SetParent(value, true); } }
        public Transform root { get { Transform t = this; while (t.m_Parent != null) t = t.m_Parent; return t; } }
        public int childCount { get { return m_Children.Count; } }
        /// <summary>
        /// Unity's GetChild never adds children and throws for any index out of range; in this stub
        /// a placeholder's transform instead adds blank children up to the index, so for a
        /// placeholder only a negative index throws.
        /// </summary>
        public Transform GetChild(int index)
        {
            // A placeholder (a prefab without data) makes blank children up to the index asked for.
            while (index >= m_Children.Count && index >= 0 && m_GameObject.m_Placeholder) AddBlankChild("Child" + m_Children.Count);
            if (index < 0 || index >= m_Children.Count) throw new UnityException("Transform child out of bounds");
            return m_Children[index];
        }

        public void SetParent(Transform p) { SetParent(p, true); }
        public void SetParent(Transform p, bool worldPositionStays)
        {
            if (ReferenceEquals(p, m_Parent) && (p != null || m_GameObject.m_InRoots)) return;
            for (Transform a = p; a != null; a = a.m_Parent)
                if (ReferenceEquals(a, this)) { Debug.LogError("Cannot set a transform's parent to itself or its child."); return; }
            Vector3 wp = position, ws = lossyScale;
            Quaternion wr = rotation;
            Detach();
            m_Parent = p;
            if (p != null) p.m_Children.Add(this); else EngineLoop.AddRoot(m_GameObject);
            if (worldPositionStays)
            {
                position = wp; rotation = wr;
                Vector3 ps = p != null ? p.lossyScale : Vector3.one;
                m_LocalScale = new Vector3(Div(ws.x, ps.x), Div(ws.y, ps.y), Div(ws.z, ps.z));
            }
           
            m_GameObject.RefreshLive();
        }
        // Takes it out of its parent's children (or the scene roots).
        internal void Detach()
        {
            if (m_Parent != null) m_Parent.m_Children.Remove(this);
            else EngineLoop.RemoveRoot(m_GameObject);
            m_Parent = null;
        }

        List<Transform> Siblings { get { return m_Parent != null ? m_Parent.m_Children : EngineLoop.RootTransforms; } }
        public int GetSiblingIndex() { return Math.Max(0, Siblings.IndexOf(this)); }
        public void SetSiblingIndex(int index)
        {
            List<Transform> s = Siblings;
            if (!s.Remove(this)) return;
            s.Insert(Mathf.Clamp(index, 0, s.Count), this);
        }
        public void SetAsFirstSibling() { SetSiblingIndex(0); }
        public void SetAsLastSibling() { SetSiblingIndex(int.MaxValue); }

        /// <summary>
        /// In Unity, Find gives null when the path matches nothing; in this stub that holds only
        /// for a non-placeholder, while a placeholder's Find builds each missing part as a blank
        /// placeholder child and returns the last one, so it never gives null there.
        /// </summary>
        public Transform Find(string path) { return FindPath(path, m_GameObject.m_Placeholder); }
        [Obsolete] public Transform FindChild(string path) { return Find(path); }

        // Walks a "a/b/c" path down the children, trying each child of a matching name as Unity does;
        // in a placeholder, missing parts are made blank.
        internal Transform FindPath(string path, bool create)
        {
            Transform found = Search(path.Split('/'), 0);
            if (found != null || !create) return found;
            Transform t = this;
            foreach (string seg in path.Split('/'))
            {
                if (seg.Length == 0) continue;
                Transform next = null;
                foreach (Transform c in t.m_Children) if (c.m_GameObject.m_Name == seg && !c.m_GameObject.m_Destroyed) { next = c; break; }
                if (next == null)
                {
                    if (!create) return null;
                    next = t.AddBlankChild(seg);
                }
                t = next;
            }
            return t;
        }

        Transform Search(string[] segs, int i)
        {
            if (i == segs.Length) return this;
            if (segs[i].Length == 0) return Search(segs, i + 1);
            foreach (Transform c in m_Children)
            {
                if (c.m_GameObject.m_Name != segs[i] || c.m_GameObject.m_Destroyed) continue;
                Transform found = c.Search(segs, i + 1);
                if (found != null) return found;
            }
            return null;
        }

        Transform AddBlankChild(string childName)
        {
            GameObject go = new GameObject(childName, true);
            go.m_Placeholder = true;
            go.layer = m_GameObject.layer;
            go.transform.m_Parent = this;
            m_Children.Add(go.transform);
            go.RefreshLive();
            return go.transform;
        }

        public IEnumerator GetEnumerator() { return new ChildEnumerator(this); }
        class ChildEnumerator : IEnumerator
        {
            readonly Transform m_Owner; int m_Index = -1;
            public ChildEnumerator(Transform owner) { m_Owner = owner; }
            public object Current { get { return m_Owner.GetChild(m_Index); } }
            public bool MoveNext() { return ++m_Index < m_Owner.childCount; }
            public void Reset() { m_Index = -1; }
        }
    }

}
