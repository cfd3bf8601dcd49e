/*
 * Serializes an act detail request to JSON holding type_id cast to long; null requests add no
 * keys.
 */
using LitJson;
using ProtoBuf;
using proto.new_message;

public static class c2s_get_act_detail_requestExtend
{

    public static string ToJson(this proto.new_message.c2s_get_act_detail_request obj)
    {
       JsonData jsonData = new JsonData();
       
       if (obj != null)
       {
       jsonData["type_id"] = (long)obj.type_id;

       }
       
       return jsonData.ToJson();
    }
}
