using LitJson;
using proto.new_message;

/// <summary>
/// Extension that writes the game login request.
/// </summary>
public static class c2s_login_game_requestExtend  {

    public static string ToJson(this c2s_login_game_request obj)
    {
        JsonData jsonData = new JsonData();

        if (null != obj)
        {
            // The ulong user_id is sent as a double, exact up to 2^53.
            jsonData["user_id"] = (double)obj.user_id;    //ulong to double
            jsonData["kingdom"] = (long)obj.kingdom;    //uint to int
            // Strings are stored as they are; a null string becomes a JSON null or an untyped node
            // depending on LitJson.
            jsonData["session_key"] = obj.session_key;    //string to string
            jsonData["name"] = obj.name;    //string to string
        }

        return jsonData.ToJson();
    }
}
