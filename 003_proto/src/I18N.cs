/*
 * Looks up localized text for a key in a per-language table through ConfigMgr and caches each
 * result in a static dictionary until ClearCache. It can also fill {{name}} placeholders from a
 * value map. F builds one pipe-separated string of filter words from a second per-language table
 * and keeps it for later calls.
 */
#region

using System.Collections.Generic;
using System.Text.RegularExpressions;

#endregion

/// <summary>
///     I18N 拿到当前语言版本的语言
/// </summary>
public class I18N
{
    /// <summary>
    /// Holds F's built filter string; ClearCache does not reset it.
    /// </summary>
    private static string result = string.Empty;
    private static readonly Dictionary<string, string> Dic = new Dictionary<string, string>();
    private static readonly Regex Regex = new Regex(@"\{\{(\w+?)\}\}");

    private const string AppKey = "app_keywords";

    private const string FilterKey = "shielding_words_1";

    private static string TableName(string key)
    {
        // Format puts the language key after the base name, so a language key X gives
        // app_keywordsX.
        return string.Format("{1}{0}", ConfigMgr.CurLangKey, key);
    }

    public static void ClearCache()
    {
        Dic.Clear();
    }

    public static string T(string key)
    {
        // Missing keys are cached too, stored as the key itself, so a lookup made before ConfigMgr
        // exists keeps returning the raw key until ClearCache.
        if (Dic.ContainsKey(key)) return Dic[key];
        var defaultValue = key;
        if (ConfigMgr.Instance != null)
        {
            var result = ConfigMgr.Instance.getValue(key, "info", TableName(AppKey),
                true);
            if (!string.IsNullOrEmpty(result))
            {
                // '^' and '&' become commas and '|' becomes a CRLF break, so a^b|c turns into a,b
                // followed by a new line and c.
                defaultValue = result.Replace("^", ",");
                defaultValue = defaultValue.Replace("&", ",");
                defaultValue = defaultValue.Replace("|", "\r\n");
            }
        }
        Dic[key] = defaultValue;
        return defaultValue;
    }

    public static string T(string key, Dictionary<string, object> values)
    {
        var value = T(key);
        // The pattern is tested on the key, not on the translated text, so substitution happens
        // only when the key itself contains {{name}}. Names missing from values are left as
        // written.
        if (key.Contains("{{") && key.Contains("}}") && Regex.IsMatch(key))
            value = Regex.Replace(value,
                me => values.ContainsKey(me.Groups[1].Value) ? values[me.Groups[1].Value].ToString() : me.Groups[0].Value);

        return value;
    }

    public static string F()
    {
        // The string is rebuilt only while it is empty, so a table with no keys is read again on
        // every call.
        if (string.IsNullOrEmpty(result) && ConfigMgr.Instance != null)
        {
            var keys = ConfigMgr.Instance.get_All_key(TableName(FilterKey));
            if (keys != null)
            {
                var count = keys.Count;
                for (var i = 0; i < count; i++)
                    result = result.Insert(result.Length,
                        ConfigMgr.Instance.getValue(keys[i], "shielding_words", TableName(FilterKey)).Replace("^", ",")
                            .Replace("&", "@") + "|");
            }
            else
            {
                Log.W("[ I18N.F ]ConfigMgr.cant find the key keyword in null!!!");
            }
        }
        return result;
    }
}
