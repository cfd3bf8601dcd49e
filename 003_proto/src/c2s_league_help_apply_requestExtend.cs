using LitJson;
using proto.new_message;

/// <summary>
/// Extension that writes a league help application.
/// </summary>
public static class c2s_league_help_apply_requestExtend  {

    public static string ToJson(this c2s_league_help_apply_request obj)
    {
        JsonData jsonData = new JsonData();

        if (null != obj)
        {
            jsonData["city_id"] = (long)obj.city_id;    //uint to int
            // user_id goes through double, exact up to 2^53.
            jsonData["user_id"] = (double)obj.user_id;    //ulong to double
            jsonData["league_id"] = (long)obj.league_id;    //uint to int
            // The last three fields are assigned without a cast and rely on the implicit JsonData
            // conversions.
            jsonData["pos_index"] = obj.pos_index;    //uint to int
            jsonData["config_id"] = obj.config_id;    //uint to int
            jsonData["operate_type"] = obj.operate_type;    //uint to int
        }

        return jsonData.ToJson();
    }
}
