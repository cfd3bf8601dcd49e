/*
 * Produces a JSON object with the single key league_id, cast to long, for a member info request;
 * null adds no key.
 */
using LitJson;
using proto.new_message;

public static class c2s_league_member_info_requestExtend  {

    public static string ToJson(this c2s_league_member_info_request obj)
    {
        JsonData jsonData = new JsonData();

        if (null != obj)
        {
            jsonData["league_id"] = (long)obj.league_id;    //uint to int
        }

        return jsonData.ToJson();
    }
}
