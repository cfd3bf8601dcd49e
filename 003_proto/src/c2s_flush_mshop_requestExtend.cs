/*
 * Serializes an mshop flush request to JSON by copying reserver unchanged; null requests add no
 * keys.
 */
using LitJson;
using ProtoBuf;
using proto.new_message;

public static class c2s_flush_mshop_requestExtend
{

    public static string ToJson(this proto.new_message.c2s_flush_mshop_request obj)
    {
       JsonData jsonData = new JsonData();
       
       if (obj != null)
       {
       jsonData["reserver"] = obj.reserver;

       }
       
       return jsonData.ToJson();
    }
}
