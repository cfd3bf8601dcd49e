/*
 * Serializes a system development request to JSON: city_id and sys_id are cast to long and type is
 * converted by SystemTypeExtend.ToJson. A null request adds no keys.
 */
using LitJson;
using ProtoBuf;
using proto.new_message;

public static class c2s_develop_system_requestExtend
{

    public static string ToJson(this proto.new_message.c2s_develop_system_request obj)
    {
       JsonData jsonData = new JsonData();
       
       if (obj != null)
       {
       jsonData["city_id"] = (long)obj.city_id;
       jsonData["type"] = SystemTypeExtend.ToJson(obj.type);
       jsonData["sys_id"] = (long)obj.sys_id;

       }
       
       return jsonData.ToJson();
    }
}
