/*
 * Serializes user_id, cast to long, into a JSON object string; a null request leaves the object
 * without keys.
 */
using LitJson;
using proto.new_message;

public static class c2s_league_invite_requestExtend  {

    public static string ToJson(this c2s_league_invite_request obj)
    {
        JsonData jsonData = new JsonData();

        if (null != obj)
        {
            jsonData["user_id"] = (long)obj.user_id;    //uint to int
        }

        return jsonData.ToJson();
    }
}
