using LitJson;
using proto.new_message;

/// <summary>
/// Extension that writes device and app data for one role.
/// </summary>
public static class c2s_mobile_data_requestExtend  {

    public static string ToJson(this c2s_mobile_data_request obj)
    {
        JsonData jsonData = new JsonData();

        if (null != obj)
        {
            // role_id is stored as a long.
            jsonData["role_id"] = (long)obj.role_id;    //ulong to double
            // The numeric fields use the implicit conversion, while all string fields are copied
            // unchanged.
            jsonData["game_version"] = obj.game_version;    //uint to int
            jsonData["pack_name"] = obj.pack_name;    //string to string
            jsonData["channel_id"] = obj.channel_id;    //uint to int
            // The advertising and device identifiers are copied as they are into the JSON output.
            jsonData["IDFA"] = obj.IDFA;    //string to string
            jsonData["android_id"] = obj.android_id;    //string to string
            jsonData["google_aid"] = obj.google_aid;    //string to string
            jsonData["os_type"] = obj.os_type;    //string to string
            jsonData["os_version"] = obj.os_version;    //string to string
            jsonData["app_version"] = obj.app_version;    //string to string
            jsonData["device_model"] = obj.device_model;    //string to string
        }

        return jsonData.ToJson();
    }
}
