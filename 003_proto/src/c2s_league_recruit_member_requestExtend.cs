/*
 * Builds the JSON for a recruit member request from league_id, cast to long, and opt_type,
 * assigned directly; null input writes no keys.
 */
using LitJson;
using proto.new_message;

public static class c2s_league_recruit_member_requestExtend  {

    public static string ToJson(this c2s_league_recruit_member_request obj)
    {
        JsonData jsonData = new JsonData();

        if (null != obj)
        {
            jsonData["league_id"] = (long)obj.league_id;    //uint to int
            jsonData["opt_type"] = obj.opt_type;    //uint to int
        }

        return jsonData.ToJson();
    }
}
