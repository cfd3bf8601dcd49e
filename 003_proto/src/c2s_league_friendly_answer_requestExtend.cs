/*
 * Writes league_id and answer from the request into a LitJson object and returns its JSON text; a
 * null request adds neither key.
 */
using LitJson;
using proto.new_message;

public static class c2s_league_friendly_answer_requestExtend  {

    public static string ToJson(this c2s_league_friendly_answer_request obj)
    {
        JsonData jsonData = new JsonData();

        if (null != obj)
        {
            jsonData["league_id"] = obj.league_id;    //uint to int
            jsonData["answer"] = obj.answer;    //uint to int
        }

        return jsonData.ToJson();
    }
}
