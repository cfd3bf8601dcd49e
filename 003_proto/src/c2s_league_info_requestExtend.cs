/*
 * Serializes the league_id of a league info request, cast to long, into a JSON object; null input
 * yields no keys.
 */
using LitJson;
using proto.new_message;

public static class c2s_league_info_requestExtend  {

    public static string ToJson(this c2s_league_info_request obj)
    {
        JsonData jsonData = new JsonData();

        if (null != obj)
        {
            jsonData["league_id"] = (long)obj.league_id;    //uint to int
        }

        return jsonData.ToJson();
    }
}
