/*
 * Writes league_id and content, both through JsonData's implicit conversion with no cast, into a
 * JSON object; null input writes neither.
 */
using LitJson;
using proto.new_message;

public static class c2s_league_make_friendly_requestExtend  {

    public static string ToJson(this c2s_league_make_friendly_request obj)
    {
        JsonData jsonData = new JsonData();

        if (null != obj)
        {
            jsonData["league_id"] = obj.league_id;    //uint to int
            jsonData["content"] = obj.content;    //uint to int
        }

        return jsonData.ToJson();
    }
}
