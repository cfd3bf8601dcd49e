/*
 * Wraps a JSON string. Only text starting with '{' is parsed with LitJson; GetJsonValue returns
 * the value for a key, or logs the raw text and returns null when the text was not parsed or the
 * key is absent.
 */
using System;
using System.Linq;
using LitJson;

public class JsonTool
{
    private readonly bool _isNewData;
    private readonly JsonData _jsonData;
    private readonly string _rawString;

    public JsonTool(string json)
    {
        this._rawString = json;
        this._isNewData = json.StartsWith("{");
        if (this._isNewData)
        {
            this._jsonData = JsonMapper.ToObject(json);
        }
    }

    public object GetJsonValue(string key)
    {
        if (this._isNewData && this._jsonData.Contains(key))
        {
            return this._jsonData[key];
        }

        Log.ETag("Info", "json {0} turn string is fail ,key {1}", new object[]
        {
            this._rawString,
            key
        });
        return null;
    }


    public bool GetIsNew()
    {
        return _isNewData;
    }
}
