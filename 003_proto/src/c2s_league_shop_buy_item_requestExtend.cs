/*
 * Writes item_id cast to long and item_count assigned directly into a JSON object string; a null
 * request leaves out both keys.
 */
using LitJson;
using proto.new_message;

public static class c2s_league_shop_buy_item_requestExtend  {

    public static string ToJson(this c2s_league_shop_buy_item_request obj)
    {
        JsonData jsonData = new JsonData();

        if (null != obj)
        {
            jsonData["item_id"] = (long)obj.item_id;    //uint to int
            jsonData["item_count"] = obj.item_count;    //uint to int
        }

        return jsonData.ToJson();
    }
}
