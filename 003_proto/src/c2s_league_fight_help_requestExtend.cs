/*
 * Serializes a league fight help request to a JSON string holding only reserve; a null request
 * sets no keys.
 */
using LitJson;
using proto.new_message;

public static class c2s_league_fight_help_requestExtend  {

    public static string ToJson(this c2s_league_fight_help_request obj)
    {
        JsonData jsonData = new JsonData();

        if (null != obj)
        {
            jsonData["reserve"] = obj.reserve;    //uint to int
        }

        return jsonData.ToJson();
    }
}
