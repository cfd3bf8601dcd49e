/*
 * Serializes a gift purchase request to JSON holding payid cast to long; a null request adds no
 * keys.
 */
using LitJson;
using ProtoBuf;
using proto.new_message;

public static class c2s_buy_gift_requestExtend
{

    public static string ToJson(this proto.new_message.c2s_buy_gift_request obj)
    {
       JsonData jsonData = new JsonData();
       
       if (obj != null)
       {
       jsonData["payid"] = (long)obj.payid;

       }
       
       return jsonData.ToJson();
    }
}
