/*
 * Serializes this_id, assigned without a cast, into a JSON object string; a null request leaves
 * out the key.
 */
using LitJson;
using proto.new_message;

public static class c2s_open_league_gift_requestExtend  {

    public static string ToJson(this c2s_open_league_gift_request obj)
    {
        JsonData jsonData = new JsonData();

        if (null != obj)
        {
            jsonData["this_id"] = obj.this_id;    //uint to int
        }

        return jsonData.ToJson();
    }
}
