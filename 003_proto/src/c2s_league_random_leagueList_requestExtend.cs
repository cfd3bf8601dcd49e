/*
 * Serializes only user_id, converted to double, into a JSON object string; when the request is
 * null no key appears.
 */
using LitJson;
using proto.new_message;

public static class c2s_league_random_leagueList_requestExtend  {

    public static string ToJson(this c2s_league_random_leagueList_request obj)
    {
        JsonData jsonData = new JsonData();

        if (null != obj)
        {
            jsonData["user_id"] = (double)obj.user_id;    //ulong to double
        }

        return jsonData.ToJson();
    }
}
