/*
 * Serializes a league gift clear request to JSON by copying this_id unchanged; a null request adds
 * no keys.
 */
using LitJson;
using ProtoBuf;
using proto.new_message;

public static class c2s_clear_league_gift_requestExtend
{

    public static string ToJson(this proto.new_message.c2s_clear_league_gift_request obj)
    {
       JsonData jsonData = new JsonData();
       
       if (obj != null)
       {
       jsonData["this_id"] = obj.this_id;

       }
       
       return jsonData.ToJson();
    }
}
