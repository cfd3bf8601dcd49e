/*
 * Holds push-notification switches. Parse first sets every id in the push_messages table to "0",
 * then overlays the values from the server JSON, treating an empty string as "{}". Parse returns
 * false if the table is missing. The indexer converts the enum to its integer string key. Its
 * getter returns true only when the stored value parses to 0, and false for an absent key. Its
 * setter stores "0" for on and "1" for off.
 */
using System.Collections.Generic;
using LitJson;
using Loading;

/// <summary>
/// 推送通知配置
/// </summary>
public class PushConfigData : ConfigData
{
    /// <summary>
    /// Values are typed object, but the shown code only stores strings.
    /// </summary>
    private readonly Dictionary<string, object> _pushConfigStr;

    public PushConfigData()
    {
        _pushConfigStr = new Dictionary<string, object>();
    }

    public override void Dispose()
    {
        if(_pushConfigStr != null)
        {
            _pushConfigStr.Clear();
        }
    }

    public override bool Parse(string json)
    {
        var messages = ConfigMgr.Instance.getTable("push_messages");
        if (messages == null)
            return false;

        foreach (var id in messages.Keys)
        {
            _pushConfigStr[id] = "0";
        }

        if(string.IsNullOrEmpty(json))
        {
            json = "{}";
        }
        JsonData obj = JsonMapper.ToObject(json);
        if (obj != null)
        {
            foreach (KeyValuePair<string, JsonData> entry in obj)
            {
                // Server values override the seeded "0" defaults, and keys outside the table are
                // added too.
                _pushConfigStr[entry.Key] = entry.Value.ToString();
            }
        }
        return true;
    }

    /// <summary>
    /// 获取对应推送开关
    /// </summary>
    public bool this[PushMessageType id]
    {
        get
        {
            string type = ((int)id).ToString();
            // Example: a stored "1" under key "3" reads as false, and an absent key also reads as
            // false.
            return _pushConfigStr.ContainsKey(type) ? int.Parse(_pushConfigStr[type].ToString()) == 0 : false;
        }
        set
        {
            string type = ((int)id).ToString();
            _pushConfigStr[type] = (value ? "0" : "1");
        }
    }
}
