// Part of the Unity engine's stand-in: assets (TextAsset, textures, materials, audio clips), Resources, AssetBundle, WWW.
using System;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Text;

namespace UnityEngine
{
    public class TextAsset : Object
    {
        readonly byte[] m_Bytes;
        public TextAsset() : this("") { }
        public TextAsset(string text) { m_Bytes = Encoding.UTF8.GetBytes(text ?? ""); }
        internal TextAsset(byte[] bytes) { m_Bytes = bytes; }
        public byte[] bytes { get { return m_Bytes; } }
        public string text { get { return Encoding.UTF8.GetString(m_Bytes); } }
        public override string ToString() { return text; }
    }

    public class Texture : Object
    {
        public virtual int width { get; set; }
        public virtual int height { get; set; }
    }

    public class Texture2D : Texture
    {
        public Texture2D(int width, int height) { this.width = width; this.height = height; }

        // Takes the size of a PNG or JPEG image (its pixels are not kept: nothing is drawn).
        public bool LoadImage(byte[] data)
        {
            if (data == null || data.Length < 24) return false;
            if (data[0] == 0x89 && data[1] == 'P' && data[2] == 'N' && data[3] == 'G')
            {
                width = BigEndian(data, 16); height = BigEndian(data, 20);
                return true;
            }
            if (data[0] == 0xFF && data[1] == 0xD8)
            {
                for (int i = 2; i + 9 < data.Length;)
                {
                    if (data[i] != 0xFF) return false;
                    int marker = data[i + 1], len = (data[i + 2] << 8) | data[i + 3];
                    if (marker >= 0xC0 && marker <= 0xCF && marker != 0xC4 && marker != 0xC8 && marker != 0xCC)
                    {
                        height = (data[i + 5] << 8) | data[i + 6]; width = (data[i + 7] << 8) | data[i + 8];
                        return true;
                    }
                    i += 2 + len;
                }
            }
            return false;
        }
        static int BigEndian(byte[] d, int i) { return (d[i] << 24) | (d[i + 1] << 16) | (d[i + 2] << 8) | d[i + 3]; }
    }

    public class RenderTexture : Texture
    {
        public RenderTexture(int width, int height, int depth) { this.width = width; this.height = height; this.depth = depth; }
        public int depth { get; set; }
    }

    public sealed class Sprite : Object
    {
        public Texture2D texture { get; internal set; }
        public Rect rect { get; internal set; }
    }

    public sealed class Shader : Object
    {
        /// <summary>
        /// Always false here, while Unity reports whether the shader can run on the current
        /// graphics device, which is usually true for built-in shaders.
        /// </summary>
        public bool isSupported { get { return false; } }
        static readonly Dictionary<string, Shader> s_Shaders = new Dictionary<string, Shader>();
        public static Shader Find(string name)
        {
            Shader s;
            // Any name gives a shader, made on first request and then reused, so this never
            // returns null; Unity returns null when no shader of that name exists.
            if (!s_Shaders.TryGetValue(name, out s)) s_Shaders[name] = s = new Shader { name = name };
            return s;
        }
    }

    public class Material : Object
    {
        readonly Dictionary<string, object> m_Props = new Dictionary<string, object>();
        public Material(Shader shader) { this.shader = shader; }
        public Material(Material source) { shader = source.shader; m_Props = new Dictionary<string, object>(source.m_Props); renderQueue = source.renderQueue; }
        public Shader shader { get; set; }
        public int renderQueue { get; set; }
        public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }
        public Texture mainTexture { get { return GetTexture("_MainTex"); } set { SetTexture("_MainTex", value); } }
        T Get<T>(string n) { object v; return m_Props.TryGetValue(n, out v) && v is T ? (T)v : default(T); }
        public void SetColor(string n, Color c) { m_Props[n] = c; }
        public Color GetColor(string n) { object v; return m_Props.TryGetValue(n, out v) && v is Color ? (Color)v : Color.white; }
        public void SetFloat(string n, float f) { m_Props[n] = f; }
        public void SetTexture(string n, Texture t) { m_Props[n] = t; }
        public Texture GetTexture(string n) { return Get<Texture>(n); }
        public void SetTextureOffset(string n, Vector2 offset) { m_Props[n + "_ST.offset"] = offset; }
        public void SetTextureScale(string n, Vector2 scale) { m_Props[n + "_ST.scale"] = scale; }
    }

    public sealed class AudioClip : Object
    {
        public float length { get; internal set; }
    }

    public static class Resources
    {
        static readonly Dictionary<string, Object> s_Cache = new Dictionary<string, Object>();
        internal static void Reset() { s_Cache.Clear(); }

        public static Object Load(string path) { return Load(path, typeof(Object)); }
        public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }
        /// <summary>
        /// Unlike Unity, which returns null when nothing is at the path, a path with no file still
        /// gives a blank placeholder for every asked-for type except TextAsset, and a path that
        /// names no file and asks for any Object gives a placeholder GameObject.
        /// </summary>
        public static Object Load(string path, Type type)
        {
            return AssetFiles.Load(s_Cache, Path.Combine(Application.dataPath, "Resources"), path, type);
        }
        [Obsolete] public static Object LoadAssetAtPath(string assetPath, Type type)
        {
            // An "Assets/..." path names a file under the data folder.
            string rel = assetPath.StartsWith("Assets/") ? assetPath.Substring(7) : assetPath;
            return AssetFiles.Load(s_Cache, Application.dataPath, rel, type);
        }
        public static Object[] FindObjectsOfTypeAll(Type type)
        {
            var list = new List<Object>(EngineLoop.LiveObjects(type, true));
            foreach (Object o in s_Cache.Values) if (o && type.IsInstanceOfType(o) && !list.Contains(o)) list.Add(o);
            return list.ToArray();
        }
        /// <summary>
        /// Nothing is unloaded and the operation is already done when returned, whereas Unity frees
        /// unreferenced assets over the following frames.
        /// </summary>
        public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation { m_Done = true }; }
    }

    // Assets read from files: text files become TextAssets; anything else that is asked for but has no
    // file (or whose data is not interpreted: prefabs, images, sounds) is a blank placeholder.
    internal static class AssetFiles
    {
        static readonly string[] s_TextExts = { ".txt", ".bytes", ".json", ".csv", ".xml" };

        public static Object Load(Dictionary<string, Object> cache, string folder, string path, Type type)
        {
            string key = folder + "|" + path + "|" + type.FullName;
            Object o;
            if (cache.TryGetValue(key, out o) && o) return o;
            string file = FindFile(Path.Combine(folder, path));
            o = Make(file, Path.GetFileNameWithoutExtension(path), type);
            if (o != null) cache[key] = o;
            return o;
        }

        public static string FindFile(string basePath)
        {
            if (File.Exists(basePath)) return basePath;
            foreach (string ext in s_TextExts) if (File.Exists(basePath + ext)) return basePath + ext;
            string dir = Path.GetDirectoryName(basePath);
            if (!Directory.Exists(dir)) return null;
            string[] found = Directory.GetFiles(dir, Path.GetFileName(basePath) + ".*");
            Array.Sort(found, StringComparer.Ordinal);
            return found.Length > 0 ? found[0] : null;
        }

        // The kind of asset a file holds when the caller asks for any Object.
        static Type KindOf(string file)
        {
            switch (Path.GetExtension(file).ToLowerInvariant())
            {
                case ".png": case ".jpg": case ".tga": case ".exr": case ".psd": return typeof(Texture2D);
                case ".mp3": case ".ogg": case ".wav": return typeof(AudioClip);
                case ".mat": return typeof(Material);
                case ".shader": return typeof(Shader);
                case ".prefab": return typeof(GameObject);
            }
            return typeof(TextAsset);
        }

        public static Object Make(string file, string name, Type type)
        {
            if (type == typeof(Object)) type = file != null ? KindOf(file) : typeof(GameObject);
            if (type == typeof(TextAsset))
                return file == null ? null : new TextAsset(File.ReadAllBytes(file)) { name = name };
            Object o = null;
            if (type == typeof(GameObject))
            {
                GameObject go = new GameObject(name, true);
                go.m_IsAsset = true;
                go.m_Placeholder = true;
                if (file != null) AddPrefabParts(go, File.ReadAllLines(file));
                o = go;
            }
            else if (type == typeof(Texture2D) || type == typeof(Texture)) o = new Texture2D(2, 2);
            else if (type == typeof(Sprite)) o = new Sprite { texture = new Texture2D(2, 2), rect = new Rect(0, 0, 2, 2) };
            else if (type == typeof(Material)) o = new Material(Shader.Find("Diffuse"));
            else if (type == typeof(AudioClip)) o = new AudioClip();
            else if (type == typeof(Shader)) o = Shader.Find(name);
            if (o != null) o.name = name;
            return o;
        }

        // A prefab file in its plainest form: one line a part, "child/path [ComponentType ...] [inactive]",
        // made as blank parts of the (placeholder) prefab, so that code that walks its children or
        // collects its components finds them. A word "field=part/path" after a component type is that
        // component's serialized reference (the part, or its component of the field's type; a list
        // field takes paths separated by commas), paths from the prefab's root; "name=value" for a
        // property or a plain field is the value the prefab holds (a label's first text, "text=0"; a
        // position, "x,y,z"). "inactive": the part is saved inactive, as a closed sub-panel is; "complete": the part
        // holds only the children listed, so a look-up of another finds none, as in a saved prefab. A space
        // in a path is written %20. A behaviour's empty public field of a component type named on the
        // same line gets that component, as the scene's data holds it.
        static void AddPrefabParts(GameObject go, string[] lines)
        {
            foreach (string line in lines)
            {
                string[] words = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                if (words.Length == 0) continue;
                Transform part = go.transform.Find(words[0].Replace("%20", " "));
                Component last = null;
                var components = new List<Component>();
                for (int i = 1; i < words.Length; i++)
                {
                    if (words[i] == "inactive") { part.gameObject.SetActive(false); continue; }
                    if (words[i] == "complete") { part.gameObject.m_Placeholder = false; continue; }
                    int eq = words[i].IndexOf('=');
                    if (eq > 0)
                    {
                        if (last != null) SetReference(go, last, words[i].Substring(0, eq), words[i].Substring(eq + 1));
                        continue;
                    }
                    Type type = ComponentType(words[i]);
                    if (type != null) components.Add(last = part.GetComponent(type) ?? part.gameObject.AddComponent(type));
                }
                foreach (Component c in components)
                    foreach (var f in c.GetType().GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public))
                        if (f.GetValue(c) == null)
                            foreach (Component other in components)
                                if (other != c && f.FieldType.IsInstanceOfType(other)) { f.SetValue(c, other); break; }
            }
        }

        static void SetReference(GameObject root, Component comp, string field, string paths)
        {
            System.Reflection.FieldInfo f = null;
            for (Type t = comp.GetType(); t != null && f == null; t = t.BaseType)
                f = t.GetField(field, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.DeclaredOnly);
            if (f == null)
            {
                var prop = comp.GetType().GetProperty(field);
                if (prop != null) prop.SetValue(comp, Value(paths, prop.PropertyType));
                else Debug.LogError("prefab " + root.name + ": " + comp.GetType().Name + " has no field " + field);
                return;
            }
            Type ft = f.FieldType;
            if (ft.IsPrimitive || ft == typeof(string) || ft == typeof(Vector3)) { f.SetValue(comp, Value(paths, ft)); return; }
            bool list = ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>);
            Type et = list ? ft.GetGenericArguments()[0] : ft.IsArray ? ft.GetElementType() : ft;
            var items = new List<object>();
            foreach (string path in paths.Split(','))
            {
                Transform t = root.transform.Find(path.Replace("%20", " "));
                items.Add(et == typeof(GameObject) ? (object)t.gameObject : et == typeof(Transform) ? t : t.GetComponent(et));
            }
            if (list)
            {
                var l = (System.Collections.IList)Activator.CreateInstance(ft);
                foreach (object o in items) l.Add(o);
                f.SetValue(comp, l);
            }
            else if (ft.IsArray)
            {
                Array a = Array.CreateInstance(et, items.Count);
                for (int i = 0; i < items.Count; i++) a.SetValue(items[i], i);
                f.SetValue(comp, a);
            }
            else f.SetValue(comp, items[0]);
        }

        // A value the prefab holds, for a property or a plain field: a vector is "x,y,z" (a position,
        // "Title Transform localPosition=0,300,0"; a collider's size).
        static object Value(string text, Type type)
        {
            if (type != typeof(Vector3)) return Convert.ChangeType(text, type, System.Globalization.CultureInfo.InvariantCulture);
            float[] xyz = Array.ConvertAll(text.Split(','), v => float.Parse(v, System.Globalization.CultureInfo.InvariantCulture));
            return new Vector3(xyz[0], xyz[1], xyz[2]);
        }

        static Type ComponentType(string name)
        {
            foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                Type[] types;
                try { types = assembly.GetTypes(); }
                catch (System.Reflection.ReflectionTypeLoadException e) { types = e.Types; }
                Type found = types.FirstOrDefault(t => t != null && t.Name == name && typeof(Component).IsAssignableFrom(t));
                if (found != null) return found;
            }
            return null;
        }
    }

    public class AssetBundle : Object
    {
        readonly string m_Folder;
        readonly Dictionary<string, Object> m_Cache = new Dictionary<string, Object>();
        internal AssetBundle(string path)
        {
            m_Folder = Directory.Exists(path) ? path : Path.Combine(Path.GetDirectoryName(path) ?? "", Path.GetFileNameWithoutExtension(path));
            name = Path.GetFileNameWithoutExtension(path);
        }

        public Object Load(string name) { return Load(name, typeof(Object)); }
        public Object Load(string name, Type type) { return AssetFiles.Load(m_Cache, m_Folder, name, type); }
        public Object[] LoadAll() { return LoadAll(typeof(Object)); }
        public Object[] LoadAll(Type type)
        {
            var list = new List<Object>();
            if (!Directory.Exists(m_Folder)) return list.ToArray();
            string[] files = Directory.GetFiles(m_Folder);
            Array.Sort(files, StringComparer.Ordinal);
            foreach (string f in files)
            {
                Object o = Load(Path.GetFileName(f), type);
                if (o != null && type.IsInstanceOfType(o)) list.Add(o);
            }
            return list.ToArray();
        }
        public bool Contains(string name) { return AssetFiles.FindFile(Path.Combine(m_Folder, name)) != null; }
        public void Unload(bool unloadAllLoadedObjects)
        {
            if (unloadAllLoadedObjects) foreach (Object o in m_Cache.Values) if (!(o is GameObject)) DestroyImmediate(o);
            m_Cache.Clear();
            m_Destroyed = true;
        }
    }

    public sealed class WWWForm
    {
        class Field { public string Name, FileName, MimeType; public byte[] Data; }
        readonly List<Field> m_Fields = new List<Field>();
        readonly string m_Boundary = "----form" + Guid.NewGuid().ToString("N");
        bool m_Multipart;

        public void AddField(string fieldName, string value) { m_Fields.Add(new Field { Name = fieldName, Data = Encoding.UTF8.GetBytes(value ?? "") }); }
        public void AddField(string fieldName, int i) { AddField(fieldName, i.ToString()); }
        public void AddBinaryData(string fieldName, byte[] contents, string fileName, string mimeType)
        {
            m_Multipart = true;
            m_Fields.Add(new Field { Name = fieldName, Data = contents, FileName = fileName ?? fieldName + ".dat", MimeType = mimeType ?? "application/octet-stream" });
        }
        public Dictionary<string, string> headers
        {
            get
            {
                string type = m_Multipart ? "multipart/form-data; boundary=\"" + m_Boundary + "\"" : "application/x-www-form-urlencoded";
                return new Dictionary<string, string> { { "Content-Type", type } };
            }
        }
        public byte[] data
        {
            get
            {
                var ms = new MemoryStream();
                if (!m_Multipart)
                {
                    var sb = new StringBuilder();
                    foreach (Field f in m_Fields)
                    {
                        if (sb.Length > 0) sb.Append('&');
                        sb.Append(Uri.EscapeDataString(f.Name)).Append('=').Append(Uri.EscapeDataString(Encoding.UTF8.GetString(f.Data)));
                    }
                    return Encoding.UTF8.GetBytes(sb.ToString());
                }
                foreach (Field f in m_Fields)
                {
                    string head = "--" + m_Boundary + "\r\nContent-Disposition: form-data; name=\"" + f.Name + "\""
                        + (f.FileName != null ? "; filename=\"" + f.FileName + "\"\r\nContent-Type: " + f.MimeType : "") + "\r\n\r\n";
                    byte[] h = Encoding.UTF8.GetBytes(head);
                    ms.Write(h, 0, h.Length); ms.Write(f.Data, 0, f.Data.Length); ms.Write(new byte[] { 13, 10 }, 0, 2);
                }
                byte[] end = Encoding.UTF8.GetBytes("--" + m_Boundary + "--\r\n");
                ms.Write(end, 0, end.Length);
                return ms.ToArray();
            }
        }
    }

    // file:// and plain paths are read from disk; http(s) only to this machine; anything else is unreachable.
    public class WWW : CustomYieldInstruction, IDisposable
    {
        static readonly HttpClient s_Http = new HttpClient();
        byte[] m_Bytes;
        string m_Error;
        volatile bool m_Done;
        string m_LocalPath;

        public WWW(string url) : this(url, null, (IDictionary)null) { }
        public WWW(string url, WWWForm form) : this(url, form.data, (IDictionary)form.headers) { }
        public WWW(string url, byte[] postData) : this(url, postData, (IDictionary)null) { }
        [Obsolete] public WWW(string url, byte[] postData, Hashtable headers) : this(url, postData, (IDictionary)headers) { }
        WWW(string url, byte[] postData, IDictionary headers)
        {
            Uri uri;
            if (url.StartsWith("http://") || url.StartsWith("https://"))
            {
                if (!Uri.TryCreate(url, UriKind.Absolute, out uri) || !(uri.Host == "localhost" || uri.Host == "127.0.0.1"))
                {
                    m_Error = "unreachable";
                    m_Done = true;
                    return;
                }
                var req = new HttpRequestMessage(postData == null ? HttpMethod.Get : HttpMethod.Post, uri);
                if (postData != null) req.Content = new ByteArrayContent(postData);
                if (headers != null)
                    foreach (DictionaryEntry h in headers)
                        if (req.Content == null || !req.Content.Headers.TryAddWithoutValidation(h.Key.ToString(), h.Value.ToString()))
                            req.Headers.TryAddWithoutValidation(h.Key.ToString(), h.Value.ToString());
                s_Http.SendAsync(req).ContinueWith(t =>
                {
                    try
                    {
                        var resp = t.Result;
                        m_Bytes = resp.Content.ReadAsByteArrayAsync().Result;
                        if (!resp.IsSuccessStatusCode) m_Error = (int)resp.StatusCode + " " + resp.ReasonPhrase;
                    }
                    catch (Exception e) { m_Error = (e.InnerException ?? e).Message; }
                    m_Done = true;
                });
                return;
            }
            m_LocalPath = LocalPath(url);
            if (File.Exists(m_LocalPath)) m_Bytes = File.ReadAllBytes(m_LocalPath);
            else if (Directory.Exists(m_LocalPath)) m_Bytes = new byte[0];
            else m_Error = "Couldn't open file " + m_LocalPath;
            m_Done = true;
        }

        // Android's form of StreamingAssets, "jar:file://<apk>!/assets/NAME", is the StreamingAssets folder here.
        static string LocalPath(string url)
        {
            int inJar = url.IndexOf("!/assets/", StringComparison.Ordinal);
            if (url.StartsWith("jar:file://") && inJar >= 0)
                return Path.Combine(Application.streamingAssetsPath, url.Substring(inJar + 9));
            return url.StartsWith("file://") ? url.Substring(7) : url;
        }

        /// <summary>
        /// The version is ignored and nothing is cached: each call is a fresh load, unlike Unity,
        /// which keeps a downloaded bundle in its cache under that version.
        /// </summary>
        public static WWW LoadFromCacheOrDownload(string url, int version) { return new WWW(url); }

        public bool isDone { get { return m_Done; } }
        /// <summary>
        /// Only 0 or 1 here; Unity reports fractional progress while a download runs.
        /// </summary>
        public float progress { get { return m_Done ? 1f : 0f; } }
        public string error { get { return m_Done ? m_Error : null; } }
        public byte[] bytes { get { return m_Done && m_Error == null ? m_Bytes : new byte[0]; } }
        public string text { get { return Encoding.UTF8.GetString(bytes); } }
        /// <summary>
        /// Only a file path or folder gives a bundle here, and its assets are read as files from a
        /// folder of the same name; an http download never gives one, whereas Unity builds the
        /// bundle from the downloaded bytes.
        /// </summary>
        public AssetBundle assetBundle { get { return m_Done && m_Error == null && m_LocalPath != null ? new AssetBundle(m_LocalPath) : null; } }
        public override bool keepWaiting { get { return !m_Done; } }
        /// <summary>
        /// Does nothing here, while Unity's Dispose aborts a running download and frees its data.
        /// </summary>
        public void Dispose() { }
    }
}
