/*
 * Serializes shop_type, assigned without a cast, into a JSON object string; a null request writes
 * no key.
 */
using LitJson;
using proto.new_message;

public static class c2s_league_shop_record_requestExtend  {

    public static string ToJson(this c2s_league_shop_record_request obj)
    {
        JsonData jsonData = new JsonData();

        if (null != obj)
        {
            jsonData["shop_type"] = obj.shop_type;    //uint to int
        }

        return jsonData.ToJson();
    }
}
