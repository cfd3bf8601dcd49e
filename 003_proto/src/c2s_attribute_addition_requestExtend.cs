/*
 * Serializes an attribute addition request to JSON, casting city_id to long and copying attr_type
 * unchanged; null requests add no keys.
 */
using LitJson;
using ProtoBuf;
using proto.new_message;

public static class c2s_attribute_addition_requestExtend
{

    public static string ToJson(this proto.new_message.c2s_attribute_addition_request obj)
    {
       JsonData jsonData = new JsonData();
       
       if (obj != null)
       {
       jsonData["city_id"] = (long)obj.city_id;
       jsonData["attr_type"] = obj.attr_type;

       }
       
       return jsonData.ToJson();
    }
}
