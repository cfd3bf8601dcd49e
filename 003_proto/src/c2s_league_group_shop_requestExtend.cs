/*
 * Serializes the request's reverse field, assigned without a cast, into a JSON object string; null
 * input writes no key.
 */
using LitJson;
using proto.new_message;

public static class c2s_league_group_shop_requestExtend  {

    public static string ToJson(this c2s_league_group_shop_request obj)
    {
        JsonData jsonData = new JsonData();

        if (null != obj)
        {
            jsonData["reverse"] = obj.reverse;    //uint to int
        }

        return jsonData.ToJson();
    }
}
