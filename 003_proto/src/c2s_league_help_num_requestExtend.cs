/*
 * Builds the JSON for a help count query from league_id, cast to long, and user_id, cast to
 * double; null input writes no keys.
 */
using LitJson;
using proto.new_message;

public static class c2s_league_help_num_requestExtend  {

    public static string ToJson(this c2s_league_help_num_request obj)
    {
        JsonData jsonData = new JsonData();

        if (null != obj)
        {
            jsonData["league_id"] = (long)obj.league_id;    //uint to int
            jsonData["user_id"] = (double)obj.user_id;    //ulong to double
        }

        return jsonData.ToJson();
    }
}
