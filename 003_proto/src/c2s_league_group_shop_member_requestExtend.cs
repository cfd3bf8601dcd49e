/*
 * Turns a group shop member request into a JSON string holding item_id as a long; a null request
 * contributes no keys.
 */
using LitJson;
using proto.new_message;

public static class c2s_league_group_shop_member_requestExtend  {

    public static string ToJson(this c2s_league_group_shop_member_request obj)
    {
        JsonData jsonData = new JsonData();

        if (null != obj)
        {
            jsonData["item_id"] = (long)obj.item_id;    //uint to int
        }

        return jsonData.ToJson();
    }
}
