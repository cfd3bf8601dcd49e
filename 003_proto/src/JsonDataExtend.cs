using LitJson;

/// <summary>
/// Key helpers on LitJson's JsonData that the game's ToJson extensions and readers use.
/// </summary>
public static class JsonDataExtend
{
    /// <summary>
    /// Sets key to the value; calls made in order keep their fields in that order in the text.
    /// </summary>
    public static void SetJson(this JsonData data, string key, JsonData value)
    {
        data[key] = value;
    }

    /// <summary>
    /// True when the object holds key.
    /// </summary>
    public static bool Contains(this JsonData data, string key)
    {
        return data.ContainsKey(key);
    }
}
