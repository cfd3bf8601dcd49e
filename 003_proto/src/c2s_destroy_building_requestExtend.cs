/*
 * Serializes a building destroy request to JSON, casting city_id to long and copying pos_index
 * unchanged; null requests add no keys.
 */
using LitJson;
using ProtoBuf;
using proto.new_message;

public static class c2s_destroy_building_requestExtend
{

    public static string ToJson(this proto.new_message.c2s_destroy_building_request obj)
    {
       JsonData jsonData = new JsonData();
       
       if (obj != null)
       {
       jsonData["city_id"] = (long)obj.city_id;
       jsonData["pos_index"] = obj.pos_index;

       }
       
       return jsonData.ToJson();
    }
}
