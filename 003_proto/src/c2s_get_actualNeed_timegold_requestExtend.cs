/*
 * Serializes an actualNeed timegold request to JSON, casting city_id to long and copying op_type,
 * op_id and param2 unchanged; a null request adds no keys.
 */
using LitJson;
using ProtoBuf;
using proto.new_message;

public static class c2s_get_actualNeed_timegold_requestExtend
{

    public static string ToJson(this proto.new_message.c2s_get_actualNeed_timegold_request obj)
    {
       JsonData jsonData = new JsonData();
       
       if (obj != null)
       {
       jsonData["op_type"] = obj.op_type;
       jsonData["city_id"] = (long)obj.city_id;
       jsonData["op_id"] = obj.op_id;
       jsonData["param2"] = obj.param2;

       }
       
       return jsonData.ToJson();
    }
}
