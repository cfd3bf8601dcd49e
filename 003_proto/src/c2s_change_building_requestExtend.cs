/*
 * Serializes a building change request to JSON, casting city_id, both position indexes and itemID
 * to long so JsonData accepts them; a null request leaves the object without keys.
 */
using LitJson;
using ProtoBuf;
using proto.new_message;

public static class c2s_change_building_requestExtend
{

    public static string ToJson(this proto.new_message.c2s_change_building_request obj)
    {
       JsonData jsonData = new JsonData();
       
       if (obj != null)
       {
       jsonData["city_id"] = (long)obj.city_id;
       jsonData["pos_from_index"] = (long)obj.pos_from_index;
       jsonData["pos_to_index"] = (long)obj.pos_to_index;
       jsonData["itemID"] = (long)obj.itemID;

       }
       
       return jsonData.ToJson();
    }
}
