/*
 * Serializes an item purchase request to JSON, casting the order number, cost type, item id and
 * item count to long and copying extend unchanged. A null request adds no keys.
 */
using LitJson;
using ProtoBuf;
using proto.new_message;

public static class c2s_buyitem_requestExtend
{

    public static string ToJson(this proto.new_message.c2s_buyitem_request obj)
    {
       JsonData jsonData = new JsonData();
       
       if (obj != null)
       {
       jsonData["order_number"] = (long)obj.order_number;
       jsonData["costs_type"] = (long)obj.costs_type;
       jsonData["item_id"] = (long)obj.item_id;
       jsonData["item_count"] = (long)obj.item_count;
       jsonData["extend"] = obj.extend;

       }
       
       return jsonData.ToJson();
    }
}
