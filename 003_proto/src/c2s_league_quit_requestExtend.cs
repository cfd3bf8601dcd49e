/*
 * Writes user_id as a double and league_id as a long into a JSON object for a quit request; null
 * input writes neither.
 */
using LitJson;
using proto.new_message;

public static class c2s_league_quit_requestExtend  {

    public static string ToJson(this c2s_league_quit_request obj)
    {
        JsonData jsonData = new JsonData();

        if (null != obj)
        {
            jsonData["user_id"] = (double)obj.user_id;    //ulong to double
            jsonData["league_id"] = (long)obj.league_id;    //uint to int
        }

        return jsonData.ToJson();
    }
}
