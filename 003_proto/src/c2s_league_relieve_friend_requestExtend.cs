/*
 * Serializes the single league_id field, assigned without a cast, into a JSON object; a null
 * request adds no key.
 */
using LitJson;
using proto.new_message;

public static class c2s_league_relieve_friend_requestExtend  {

    public static string ToJson(this c2s_league_relieve_friend_request obj)
    {
        JsonData jsonData = new JsonData();

        if (null != obj)
        {
            jsonData["league_id"] = obj.league_id;    //uint to int
        }

        return jsonData.ToJson();
    }
}
