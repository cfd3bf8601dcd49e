// Part of the Unity engine's stand-in: the engine's built-in components (cameras, renderers, colliders, audio, animation).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    [Flags] public enum DepthTextureMode { None = 0, Depth = 1, DepthNormals = 2 }

    public class Camera : Behaviour
    {
        static readonly List<Camera> s_Cameras = new List<Camera>();
        internal static void Reset() { s_Cameras.Clear(); }

        public Camera() { s_Cameras.Add(this); }

        public static Camera main
        {
            get
            {
                foreach (Camera c in Live()) if (c.CompareTag("MainCamera")) return c;
                return null;
            }
        }
        public static Camera[] allCameras { get { return Live().ToArray(); } }
        static List<Camera> Live()
        {
            s_Cameras.RemoveAll(c => c.m_Destroyed);
            return s_Cameras.FindAll(c => c.enabled && c.gameObject.activeInHierarchy && c.gameObject.InScene);
        }

        public bool orthographic { get; set; }
        public float orthographicSize { get; set; } = 5f;
        public float fieldOfView { get; set; } = 60f;
        public float nearClipPlane { get; set; } = 0.3f;
        public float farClipPlane { get; set; } = 1000f;
        public float depth { get; set; }
        public Rect rect { get; set; } = new Rect(0, 0, 1, 1);
        public DepthTextureMode depthTextureMode { get; set; }

        public Rect pixelRect
        {
            get { Rect r = rect; return new Rect(r.x * Screen.width, r.y * Screen.height, r.width * Screen.width, r.height * Screen.height); }
        }
        public float aspect { get { Rect p = pixelRect; return p.height > 0 ? p.width / p.height : 1f; } }

        // Half extents of the view at distance z (camera space).
        Vector2 HalfExtents(float z)
        {
            float h = orthographic ? orthographicSize : Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad) * z;
            return new Vector2(h * aspect, h);
        }

        public Vector3 ViewportToWorldPoint(Vector3 v)
        {
            Vector2 half = HalfExtents(v.z);
            Vector3 local = new Vector3((v.x * 2f - 1f) * half.x, (v.y * 2f - 1f) * half.y, v.z);
            return transform.position + transform.rotation * local;
        }
        public Vector3 WorldToViewportPoint(Vector3 p)
        {
            Vector3 local = Quaternion.Inverse(transform.rotation) * (p - transform.position);
            Vector2 half = HalfExtents(local.z);
            return new Vector3(half.x != 0 ? (local.x / half.x + 1f) * 0.5f : 0.5f, half.y != 0 ? (local.y / half.y + 1f) * 0.5f : 0.5f, local.z);
        }
        public Vector3 ScreenToViewportPoint(Vector3 s) { Rect r = pixelRect; return new Vector3((s.x - r.x) / r.width, (s.y - r.y) / r.height, s.z); }
        public Vector3 ViewportToScreenPoint(Vector3 v) { Rect r = pixelRect; return new Vector3(r.x + v.x * r.width, r.y + v.y * r.height, v.z); }
        public Vector3 ScreenToWorldPoint(Vector3 s) { return ViewportToWorldPoint(ScreenToViewportPoint(s)); }
        public Vector3 WorldToScreenPoint(Vector3 p) { return ViewportToScreenPoint(WorldToViewportPoint(p)); }
        public Ray ViewportPointToRay(Vector3 v)
        {
            if (orthographic)
                return new Ray(ViewportToWorldPoint(new Vector3(v.x, v.y, nearClipPlane)), transform.forward);
            Vector3 far = ViewportToWorldPoint(new Vector3(v.x, v.y, 1f));
            return new Ray(transform.position, far - transform.position);
        }
        public Ray ScreenPointToRay(Vector3 s) { return ViewportPointToRay(ScreenToViewportPoint(s)); }
    }

    public class Renderer : Component
    {
        Material[] m_Materials = new Material[0];
        public bool enabled { get; set; } = true;
        public Material sharedMaterial { get { return m_Materials.Length > 0 ? m_Materials[0] : null; } set { m_Materials = new[] { value }; } }
        /// <summary>
        /// Unlike Unity, which makes a private copy of the shared material on first access, this
        /// returns the same Material object as sharedMaterial, so a change to it is seen by every
        /// renderer that shares it.
        /// </summary>
        public Material material
        {
            get
            {
                if (m_Materials.Length == 0) m_Materials = new[] { new Material(Shader.Find("Diffuse")) };
                return m_Materials[0];
            }
            set { m_Materials = new[] { value }; }
        }
        public Material[] sharedMaterials { get { return (Material[])m_Materials.Clone(); } set { m_Materials = (Material[])value.Clone(); } }
        /// <summary>
        /// Only the array is copied; the Material objects in it are the shared ones, whereas Unity
        /// hands back copies of each.
        /// </summary>
        public Material[] materials { get { return (Material[])m_Materials.Clone(); } set { m_Materials = (Material[])value.Clone(); } }
        public int sortingOrder { get; set; }
        /// <summary>
        /// Centred on the position with the lossy scale as its size, not taken from a mesh or
        /// sprite as Unity's bounds are.
        /// </summary>
        public Bounds bounds { get { return new Bounds(transform.position, transform.lossyScale); } }
    }
    public class MeshRenderer : Renderer { }
    public class SpriteRenderer : Renderer
    {
        public Sprite sprite { get; set; }
        public Color color { get; set; } = Color.white;
    }
    public class LineRenderer : Renderer
    {
        readonly List<Vector3> m_Points = new List<Vector3>();
        public Color startColor { get; set; }
        public Color endColor { get; set; }
        public void SetColors(Color start, Color end) { startColor = start; endColor = end; }
        public void SetPosition(int index, Vector3 p)
        {
            while (m_Points.Count <= index) m_Points.Add(Vector3.zero);
            m_Points[index] = p;
        }
    }

    public class Mesh : Object
    {
        public Vector3[] vertices { get; set; } = new Vector3[0];
        public int[] triangles { get; set; } = new int[0];
        public Vector2[] uv { get; set; } = new Vector2[0];
        public void Clear() { vertices = new Vector3[0]; triangles = new int[0]; uv = new Vector2[0]; }
        // Appends the meshes' vertices (placed by each matrix) and triangles into this one.
        public void CombineMeshes(CombineInstance[] combine, bool mergeSubMeshes)
        {
            var verts = new List<Vector3>(); var tris = new List<int>(); var uvs = new List<Vector2>();
            foreach (CombineInstance ci in combine)
            {
                if (ci.mesh == null) continue;
                int start = verts.Count;
                foreach (Vector3 v in ci.mesh.vertices) verts.Add(ci.transform.MultiplyPoint3x4(v));
                foreach (int t in ci.mesh.triangles) tris.Add(start + t);
                uvs.AddRange(ci.mesh.uv);
            }
            vertices = verts.ToArray(); triangles = tris.ToArray(); uv = uvs.Count == verts.Count ? uvs.ToArray() : new Vector2[0];
        }
    }
    public class MeshFilter : Component
    {
        public Mesh mesh { get; set; }
        public Mesh sharedMesh { get { return mesh; } set { mesh = value; } }
    }

    // ---- physics ----
    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
        public bool isTrigger { get; set; }
        public virtual Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }
    }
    public class BoxCollider : Collider
    {
        public Vector3 center { get; set; }
        public Vector3 size { get; set; } = Vector3.one;
        public override Bounds bounds
        {
            get
            {
                // World-space box of the eight corners.
                Bounds b = new Bounds(transform.TransformPoint(center), Vector3.zero);
                for (int i = 0; i < 8; i++)
                {
                    Vector3 c = center + Vector3.Scale(size * 0.5f, new Vector3((i & 1) == 0 ? -1 : 1, (i & 2) == 0 ? -1 : 1, (i & 4) == 0 ? -1 : 1));
                    b.Encapsulate(transform.TransformPoint(c));
                }
                return b;
            }
        }
    }
    public class Rigidbody : Component
    {
        public bool freezeRotation { get; set; }
    }

    public struct RaycastHit
    {
        public Vector3 point { get; set; }
        public float distance { get; set; }
        public Collider collider { get; set; }
        public Transform transform { get { return collider != null ? collider.transform : null; } }
    }

    public struct LayerMask
    {
        int m_Mask;
        public int value { get { return m_Mask; } set { m_Mask = value; } }
        public static implicit operator int(LayerMask m) { return m.m_Mask; }
        public static implicit operator LayerMask(int i) { return new LayerMask { m_Mask = i }; }
        /// <summary>
        /// Only these built-in layer names are known; a layer named in the project's settings gives
        /// -1 here, where Unity returns its index.
        /// </summary>
        public static int NameToLayer(string layerName)
        {
            switch (layerName)
            {
                case "Default": return 0;
                case "TransparentFX": return 1;
                case "Ignore Raycast": return 2;
                case "Water": return 4;
                case "UI": return 5;
            }
            return -1;
        }
    }

    public static class Physics
    {
        public const int DefaultRaycastLayers = ~(1 << 2);

        // The nearest enabled collider on an active object whose world bounds the ray enters.
        public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance, int layerMask)
        {
            hit = new RaycastHit();
            bool found = false;
            foreach (Object o in EngineLoop.LiveObjects(typeof(Collider), false))
            {
                Collider c = (Collider)o;
                if (!c.enabled || ((1 << c.gameObject.layer) & layerMask) == 0) continue;
                float d;
                if (!c.bounds.IntersectRay(ray, out d) || d > maxDistance || (found && d >= hit.distance)) continue;
                hit = new RaycastHit { collider = c, distance = d, point = ray.GetPoint(d) };
                found = true;
            }
            return found;
        }
        public static bool Raycast(Ray ray, out RaycastHit hit) { return Raycast(ray, out hit, float.PositiveInfinity, DefaultRaycastLayers); }
        public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance) { return Raycast(ray, out hit, maxDistance, DefaultRaycastLayers); }
        public static bool Raycast(Ray ray, float maxDistance) { RaycastHit h; return Raycast(ray, out h, maxDistance, DefaultRaycastLayers); }
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance)
        {
            return Raycast(new Ray(origin, direction), out hit, maxDistance, DefaultRaycastLayers);
        }
    }

    // ---- audio ----
    public class AudioListener : Behaviour
    {
        public static float volume { get; set; } = 1f;
    }
    public class AudioSource : Behaviour
    {
        bool m_Playing;
        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1f;
        public bool loop { get; set; }
        public bool playOnAwake { get; set; } = true;
        /// <summary>
        /// No sound is ever played, so this stays true after a non-looping clip would have ended;
        /// in Unity it turns false once the clip finishes.
        /// </summary>
        public bool isPlaying { get { return m_Playing && clip != null; } }
        public void Play() { m_Playing = clip != null; }
        public void Stop() { m_Playing = false; }
        /// <summary>
        /// The same as Stop here; Unity's Pause keeps the play position so that a later Play
        /// resumes from it.
        /// </summary>
        public void Pause() { m_Playing = false; }
    }

    // ---- animation ----
    public class Animator : Behaviour
    {
        readonly Dictionary<string, object> m_Params = new Dictionary<string, object>();
        public float speed { get; set; } = 1f;
        public string playedState { get; private set; }
        public void Play(string stateName) { playedState = stateName; }
        /// <summary>
        /// The layer and normalized time are ignored; only the state name is kept.
        /// </summary>
        public void Play(string stateName, int layer) { playedState = stateName; }
        public void Play(string stateName, int layer, float normalizedTime) { playedState = stateName; }
        public void SetInteger(string n, int v) { m_Params[n] = v; }
        public int GetInteger(string n) { object v; return m_Params.TryGetValue(n, out v) && v is int ? (int)v : 0; }
        public void SetFloat(string n, float v) { m_Params[n] = v; }
        public float GetFloat(string n) { object v; return m_Params.TryGetValue(n, out v) && v is float ? (float)v : 0f; }
        public void SetTrigger(string n) { m_Params[n] = true; }
        // Returns the parameters and played state to their defaults.
        public void Rebind() { m_Params.Clear(); playedState = null; }
        // No clips are evaluated in this player, so no clip is playing on any layer.
        [Obsolete] public AnimationInfo[] GetCurrentAnimationClipState(int layerIndex) { return new AnimationInfo[0]; }
    }
    public class AnimationClip : Object
    {
        public float length { get; set; }
    }
    public struct AnimationInfo
    {
        public AnimationClip clip { get; set; }
        public float weight { get; set; }
    }
    public class Animation : Behaviour
    {
        string m_Playing;
        public bool isPlaying { get { return m_Playing != null; } }
        public bool Play() { m_Playing = ""; return true; }
        /// <summary>
        /// Always true, even for a clip the component does not have, whereas Unity returns false in
        /// that case.
        /// </summary>
        public bool Play(string animation) { m_Playing = animation; return true; }
        public void Stop() { m_Playing = null; }
        public void Stop(string name) { if (m_Playing == name) m_Playing = null; }
    }

    public class ParticleSystem : Component
    {
        bool m_Playing, m_Paused;
        public bool isPlaying { get { return m_Playing && IsAlive(false); } }
        public void Play() { Play(true); }
        float m_PlayedAt;
        public void Play(bool withChildren) { m_Playing = true; m_Paused = false; m_PlayedAt = Time.time; if (withChildren) Each(p => p.Play(false)); }
        public void Stop() { Stop(true); }
        public void Stop(bool withChildren) { m_Playing = m_Paused = false; if (withChildren) Each(p => p.Stop(false)); }
        public void Pause() { Pause(true); }
        public void Pause(bool withChildren) { if (m_Playing) { m_Playing = false; m_Paused = true; } if (withChildren) Each(p => p.Pause(false)); }
        /// <summary>
        /// Does nothing; Unity removes every particle that is alive.
        /// </summary>
        public void Clear() { }
        public float startDelay { get; set; }
        public float duration { get; set; } = 5f;
        public bool loop { get; set; } = true;
        public bool IsAlive() { return IsAlive(true); }
        public bool IsAlive(bool withChildren)
        {
            if (m_Paused || (m_Playing && (loop || Time.time < m_PlayedAt + startDelay + duration))) return true;
            if (withChildren) foreach (ParticleSystem p in GetComponentsInChildren<ParticleSystem>(true)) if (p != this && p.IsAlive(false)) return true;
            return false;
        }
        void Each(Action<ParticleSystem> a) { foreach (ParticleSystem p in GetComponentsInChildren<ParticleSystem>(true)) if (p != this) a(p); }
    }

    // ---- lighting, GUI, graphics ----
    public sealed class LightmapData
    {
        [Obsolete] public Texture2D lightmapFar { get; set; }
    }
    public static class LightmapSettings
    {
        public static LightmapData[] lightmaps { get; set; } = new LightmapData[0];
    }

    public sealed class GUISkin : Object { }

    // Immediate-mode GUI: nothing is drawn in this player and no control is ever clicked.
    public static class GUILayout
    {
        public static void Label(string text) { }
        public static bool Button(string text) { return false; }
    }

    public static class Graphics
    {
        /// <summary>
        /// Does nothing, so dest keeps its contents; Unity draws source into dest through the
        /// material.
        /// </summary>
        public static void Blit(Texture source, RenderTexture dest, Material mat) { }
    }
}

namespace UnityEngine
{
    // The Java bridge of the Android player: there is no Java VM in this player, so it can't be reached.
    public class AndroidJavaObject : IDisposable
    {
        public AndroidJavaObject(string className, params object[] args) { throw NoVm(); }
        internal AndroidJavaObject() { throw NoVm(); }
        internal static Exception NoVm() { return new UnityException("JNI: no Java VM in this player"); }
        public void Call(string methodName, params object[] args) { throw NoVm(); }
        public T Call<T>(string methodName, params object[] args) { throw NoVm(); }
        public void CallStatic(string methodName, params object[] args) { throw NoVm(); }
        public T CallStatic<T>(string methodName, params object[] args) { throw NoVm(); }
        public T GetStatic<T>(string fieldName) { throw NoVm(); }
        public void Dispose() { }
    }
    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) { }
    }
}
