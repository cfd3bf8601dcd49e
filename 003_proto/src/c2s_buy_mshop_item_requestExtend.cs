/*
 * Serializes an mshop item purchase request to JSON with item_id cast to long, or no keys for
 * null.
 */
using LitJson;
using ProtoBuf;
using proto.new_message;

public static class c2s_buy_mshop_item_requestExtend
{

    public static string ToJson(this proto.new_message.c2s_buy_mshop_item_request obj)
    {
       JsonData jsonData = new JsonData();
       
       if (obj != null)
       {
       jsonData["item_id"] = (long)obj.item_id;

       }
       
       return jsonData.ToJson();
    }
}
