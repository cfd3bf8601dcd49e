/*
 * Serializes a fire army trap creation request to JSON; only city_id is cast to long, while
 * pos_index, config_id, count, creat_time and op_id are copied unchanged. Null adds no keys.
 */
using LitJson;
using ProtoBuf;
using proto.new_message;

public static class c2s_create_fire_army_trap_requestExtend
{

    public static string ToJson(this proto.new_message.c2s_create_fire_army_trap_request obj)
    {
       JsonData jsonData = new JsonData();
       
       if (obj != null)
       {
       jsonData["city_id"] = (long)obj.city_id;
       jsonData["pos_index"] = obj.pos_index;
       jsonData["config_id"] = obj.config_id;
       jsonData["count"] = obj.count;
       jsonData["creat_time"] = obj.creat_time;
       jsonData["op_id"] = obj.op_id;

       }
       
       return jsonData.ToJson();
    }
}
