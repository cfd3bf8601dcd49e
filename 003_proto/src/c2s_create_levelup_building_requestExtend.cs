/*
 * Serializes a building create or level-up request to JSON, casting city_id and pos_index to long
 * and copying building_id unchanged; null requests add no keys.
 */
using LitJson;
using ProtoBuf;
using proto.new_message;

public static class c2s_create_levelup_building_requestExtend
{

    public static string ToJson(this proto.new_message.c2s_create_levelup_building_request obj)
    {
       JsonData jsonData = new JsonData();
       
       if (obj != null)
       {
       jsonData["city_id"] = (long)obj.city_id;
       jsonData["pos_index"] = (long)obj.pos_index;
       jsonData["building_id"] = obj.building_id;

       }
       
       return jsonData.ToJson();
    }
}
