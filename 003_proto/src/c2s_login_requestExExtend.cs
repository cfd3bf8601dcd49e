using LitJson;
using proto.new_message;

/// <summary>
/// Extension that writes the extended account login request.
/// </summary>
public static class c2s_login_requestExExtend  {

    public static string ToJson(this c2s_login_requestEx obj)
    {
        JsonData jsonData = new JsonData();

        if (null != obj)
        {
            // type is widened to long.
            jsonData["type"] = (long)obj.type;    //uint to int
            // All four string fields are copied unchanged into the JSON object, password included,
            // so the JSON output carries the password.
            jsonData["name"] = obj.name;    //string to string
            jsonData["password"] = obj.password;    //string to string
            jsonData["platform"] = obj.platform;    //string to string
            jsonData["reserve"] = obj.reserve;    //string to string
        }

        return jsonData.ToJson();
    }
}
