/*
 * Serializes league_id (as long), user_id (as double) and type into a JSON object string; a null
 * request writes none of them.
 */
using LitJson;
using proto.new_message;

public static class c2s_league_help_list_requestExtend  {

    public static string ToJson(this c2s_league_help_list_request obj)
    {
        JsonData jsonData = new JsonData();

        if (null != obj)
        {
            jsonData["league_id"] = (long)obj.league_id;    //uint to int
            jsonData["user_id"] = (double)obj.user_id;    //ulong to double
            jsonData["type"] = obj.type;    //uint to int
        }

        return jsonData.ToJson();
    }
}
