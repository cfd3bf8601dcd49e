// Stands in for iTween, the tweening script Unity projects keep among their own scripts (not on NuGet): MoveTo,
// RotateTo, ScaleTo add an iTween component to the target that moves it over frames in its Update, as the
// library does, and removes itself when done; Stop removes them; Hash builds the argument table.
// Arguments as iTween reads them: keys in any case; position/path, rotation, scale; time (1 s), easetype
// (easeOutExpo), looptype (none; pingPong swings back and forth), islocal, orienttopath, movetopath (true).
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType { easeOutExpo, linear, easeInOutQuad, easeOutBack }

    public enum LoopType { none, pingPong }

    enum Kind { Move, Rotate, Scale }

    Kind _kind;
    Vector3 _from, _to;
    Vector3[] _path;
    float _time = 1f, _elapsed;
    EaseType _ease = EaseType.easeOutExpo;
    LoopType _loop = LoopType.none;
    bool _isLocal, _orientToPath, _forward = true, _stopped;

    public static Hashtable Hash(params object[] args)
    {
        var table = new Hashtable(args.Length / 2);
        for (int i = 0; i + 1 < args.Length; i += 2)
        {
            table[args[i]] = args[i + 1];
        }
        return table;
    }

    public static void MoveTo(GameObject target, Vector3 position, float time)
    {
        MoveTo(target, Hash("position", position, "time", time));
    }

    public static void MoveTo(GameObject target, Hashtable args)
    {
        Launch(target, Kind.Move, args);
    }

    public static void RotateTo(GameObject target, Vector3 rotation, float time)
    {
        Launch(target, Kind.Rotate, Hash("rotation", rotation, "time", time));
    }

    public static void ScaleTo(GameObject target, Vector3 scale, float time)
    {
        ScaleTo(target, Hash("scale", scale, "time", time));
    }

    public static void ScaleTo(GameObject target, Hashtable args)
    {
        Launch(target, Kind.Scale, args);
    }

    /// <summary>
    /// Stops and removes every tween running on the target.
    /// </summary>
    public static void Stop(GameObject target)
    {
        foreach (var tween in target.GetComponents<iTween>())
        {
            tween.Dispose();
        }
    }

    static void Launch(GameObject target, Kind kind, Hashtable raw)
    {
        var args = new Dictionary<string, object>();
        foreach (DictionaryEntry e in raw)
        {
            args[e.Key.ToString().ToLowerInvariant()] = e.Value;
        }
        // A new tween of the same kind replaces the one running on the target, as iTween's conflict check does.
        foreach (var old in target.GetComponents<iTween>())
        {
            if (old._kind == kind) old.Dispose();
        }
        var tween = target.AddComponent<iTween>();
        tween._kind = kind;
        object value;
        if (args.TryGetValue("time", out value)) tween._time = Convert.ToSingle(value);
        if (args.TryGetValue("islocal", out value)) tween._isLocal = (bool)value;
        if (args.TryGetValue("orienttopath", out value)) tween._orientToPath = (bool)value;
        if (args.TryGetValue("easetype", out value)) tween._ease = ParseEnum(value, EaseType.easeOutExpo);
        if (args.TryGetValue("looptype", out value)) tween._loop = ParseEnum(value, LoopType.none);
        Transform t = target.transform;
        switch (kind)
        {
            case Kind.Move:
                tween._from = tween._isLocal ? t.localPosition : t.position;
                if (args.TryGetValue("path", out value))
                {
                    bool moveToPath = !args.ContainsKey("movetopath") || (bool)args["movetopath"];
                    tween._path = ControlPoints((Vector3[])value, moveToPath ? (Vector3?)tween._from : null);
                }
                else
                {
                    tween._to = (Vector3)args["position"];
                }
                break;
            case Kind.Rotate:
                tween._from = tween._isLocal ? t.localEulerAngles : t.eulerAngles;
                tween._to = (Vector3)args["rotation"];
                break;
            case Kind.Scale:
                tween._from = t.localScale;
                tween._to = (Vector3)args["scale"];
                break;
        }
    }

    static T ParseEnum<T>(object value, T fallback) where T : struct
    {
        if (value is T) return (T)value;
        T parsed;
        return Enum.TryParse(value.ToString(), true, out parsed) ? parsed : fallback;
    }

    // The path with a control point added at each end (and the current position first when it is not the
    // path's start), for the Catmull-Rom curve iTween draws through the points.
    static Vector3[] ControlPoints(Vector3[] path, Vector3? start)
    {
        var points = new List<Vector3>();
        if (start.HasValue && (path.Length == 0 || path[0] != start.Value)) points.Add(start.Value);
        points.AddRange(path);
        int n = points.Count;
        Vector3 first = n > 1 ? points[0] + (points[0] - points[1]) : points[0];
        Vector3 last = n > 1 ? points[n - 1] + (points[n - 1] - points[n - 2]) : points[n - 1];
        points.Insert(0, first);
        points.Add(last);
        return points.ToArray();
    }

    static Vector3 Interp(Vector3[] pts, float t)
    {
        int sections = pts.Length - 3;
        if (sections < 1) return pts[1];
        int current = Mathf.Min(Mathf.FloorToInt(t * sections), sections - 1);
        float u = t * sections - current;
        Vector3 a = pts[current], b = pts[current + 1], c = pts[current + 2], d = pts[current + 3];
        return .5f * ((-a + 3f * b - 3f * c + d) * (u * u * u) + (2f * a - 5f * b + 4f * c - d) * (u * u) + (-a + c) * u + 2f * b);
    }

    static float Ease(EaseType type, float t)
    {
        switch (type)
        {
            case EaseType.linear:
                return t;
            case EaseType.easeInOutQuad:
                return t < .5f ? 2f * t * t : 1f - 2f * (1f - t) * (1f - t);
            case EaseType.easeOutBack:
                const float s = 1.70158f;
                t -= 1f;
                return t * t * ((s + 1f) * t + s) + 1f;
            default:
                return t >= 1f ? 1f : 1f - (float)Math.Pow(2, -10 * t);
        }
    }

    // Angle step by the shorter way round, per axis.
    static float Clerp(float from, float to, float e)
    {
        float diff = Mathf.Repeat(to - from + 180f, 360f) - 180f;
        return from + diff * e;
    }

    void Update()
    {
        if (_stopped) return;
        _elapsed += Time.deltaTime;
        float p = _time > 0f ? Mathf.Clamp01(_elapsed / _time) : 1f;
        Apply(Ease(_ease, _forward ? p : 1f - p), _forward ? p : 1f - p);
        if (p < 1f) return;
        if (_loop == LoopType.pingPong)
        {
            _forward = !_forward;
            _elapsed = 0f;
            return;
        }
        Dispose();
    }

    void Apply(float e, float p)
    {
        Transform t = transform;
        switch (_kind)
        {
            case Kind.Move:
                Vector3 pos = _path != null ? Interp(_path, Mathf.Clamp01(e)) : Vector3.LerpUnclamped(_from, _to, e);
                if (_isLocal) t.localPosition = pos; else t.position = pos;
                if (_path != null && _orientToPath && p < 1f)
                {
                    Vector3 ahead = Interp(_path, Mathf.Min(1f, Mathf.Clamp01(e) + .05f));
                    t.LookAt(_isLocal && t.parent != null ? t.parent.TransformPoint(ahead) : ahead);
                }
                break;
            case Kind.Rotate:
                var angles = new Vector3(Clerp(_from.x, _to.x, e), Clerp(_from.y, _to.y, e), Clerp(_from.z, _to.z, e));
                if (_isLocal) t.localEulerAngles = angles; else t.eulerAngles = angles;
                break;
            case Kind.Scale:
                t.localScale = Vector3.LerpUnclamped(_from, _to, e);
                break;
        }
    }

    void Dispose()
    {
        _stopped = true;
        Destroy(this);
    }
}
