/*
 * Holds three UI helpers: a UILabel extension that writes a UiLabelText, a builder that appends
 * text segments passed through UseColor, and a generic MonoBehaviour singleton base. UiLabelText
 * converts implicitly to and from string, so SetText and other string-taking APIs accept either
 * form.
 */
using System.Text;
using UnityEngine;

public static class UiExtend
{
    /// <summary>
    /// 给UILabel赋值
    /// </summary>
    /// <param name="label"></param>
    /// <param name="text"></param>
    public static void SetText(this UILabel label, UiLabelText text)
    {
        // A plain string also works through the implicit conversion below, but a null string
        // converts to null and lands in the warning branch.
        if (label != null && text != null)
        {
            // Colour is reset to white before the text is set, so a tint from earlier use of the
            // label does not carry over.
            label.color = Color.white;
            label.text = text.ToString();
        }
        else
        {
            Log.WTag("ui", "label or text is null");
        }
    }
}

/// <summary>
///  UiLabelText是用来拼接具有不同样式的label显示的类 --显示不同颜色，不同效果（Outline、Shadow）等
/// </summary>
public class UiLabelText
{
    private readonly StringBuilder _sb = new StringBuilder();

    public UiLabelText(string text)
    {
        if (!string.IsNullOrEmpty(text))
        {
            _sb.Append(text);
        }
    }

    public UiLabelText(string text, Color color)
        : this(text.UseColor(color))
    {
    }

    public UiLabelText(string text, string colorValue)
        : this(text.UseColor(colorValue))
    {
    }

    public UiLabelText()
    {
        
    }

    public void AddSegment(string text)
    {
        _sb.Append(text);
    }

    public void AddSegment(string text, string color)
    {
        _sb.Append(text.UseColor(color));
    }

    public void AddSegment(string text, Color color)
    {
        _sb.Append(text.UseColor(color));
    }

    public void AddSegment(string text, int r, int g, int b)
    {
        _sb.Append(text.UseColor(r, g, b));
    }

    public override string ToString()
    {
        return _sb.ToString();
    }

    /// <summary>
    /// A null builder becomes an empty string rather than null.
    /// </summary>
    public static implicit operator string(UiLabelText value)
    {
        return value == null ? string.Empty : value.ToString();
    }

    /// <summary>
    /// A null string stays null, while an empty string gives a builder with no content.
    /// </summary>
    public static implicit operator UiLabelText(string value)
    {
        return value == null ? null : new UiLabelText(value);
    }
}

/// <summary>
/// The self-referencing constraint gives each derived type its own static _instance, since generic
/// statics are per closed type.
/// </summary>
public class SingletonUnity<T> : MonoBehaviour where T : SingletonUnity<T>
{
    private static T _instance;

    public static T instance
    {
        get
        {
            // Uses Unity's object truth test, so a destroyed instance counts as absent and a fresh
            // lookup runs.
            if (_instance) return _instance;
            _instance = GetInstance();
            return _instance;
        }
    }

    /// <summary>
    /// With no instance in the scene, a new GameObject named after the type is created, kept across
    /// scene loads and given the component. With several, the first found is kept across loads and
    /// returned; with exactly one, it is returned without being marked to survive loads.
    /// </summary>
    private static T GetInstance()
    {
        T[] thisType = FindObjectsOfType<T>();
        if (0 == thisType.Length)
        {
            GameObject objGame = new GameObject(typeof(T).ToString());
            DontDestroyOnLoad(objGame);
            return objGame.AddComponent<T>();
        }
        if (thisType.Length > 1)
        {
            DontDestroyOnLoad(thisType[0]);
        }
        return thisType[0];
    }

    /// <summary>
    /// Fills the cache on Awake if nothing has yet asked for the instance, so a scene-placed
    /// component registers itself early.
    /// </summary>
    protected virtual void Awake()
    {
        if (_instance == null)
        {
            _instance = GetInstance();
        }
    }
}
