/*
 * Serializes a buy-and-use item request to JSON: order number, cost type, item id and usenum are
 * cast to long, param is copied unchanged, and null adds no keys.
 */
using LitJson;
using ProtoBuf;
using proto.new_message;

public static class c2s_buyitem_use_requestExtend
{

    public static string ToJson(this proto.new_message.c2s_buyitem_use_request obj)
    {
       JsonData jsonData = new JsonData();
       
       if (obj != null)
       {
       jsonData["order_number"] = (long)obj.order_number;
       jsonData["costs_type"] = (long)obj.costs_type;
       jsonData["item_id"] = (long)obj.item_id;
       jsonData["usenum"] = (long)obj.usenum;
       jsonData["param"] = obj.param;

       }
       
       return jsonData.ToJson();
    }
}
