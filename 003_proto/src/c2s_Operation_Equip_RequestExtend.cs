/*
 * Serializes an equip operation request to JSON; operation_type and equip_id are cast to long for
 * JsonData, reserve is copied unchanged, and a null request adds no keys.
 */
using LitJson;
using ProtoBuf;
using proto.new_message;

public static class c2s_Operation_Equip_RequestExtend
{

    public static string ToJson(this proto.new_message.c2s_Operation_Equip_Request obj)
    {
       JsonData jsonData = new JsonData();
       
       if (obj != null)
       {
       jsonData["operation_type"] = (long)obj.operation_type;
       jsonData["equip_id"] = (long)obj.equip_id;
       jsonData["reserve"] = obj.reserve;

       }
       
       return jsonData.ToJson();
    }
}
