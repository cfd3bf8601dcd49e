/*
 * Serializes a mill reward reply: error_id, city_id, type and value as scalars, then item_list
 * holding each Reward_Item_Data as a nested object.
 */
using proto.new_message;
using LitJson;

public static class s2c_get_mill_reward_responseExtend
{
    public static string ToJson(this s2c_get_mill_reward_response obj)
    {
		JsonData json = new JsonData();
        if (obj != null)
        {
            json["error_id"] = obj.error_id;
            json["city_id"] = obj.city_id;
            json["type"] = obj.type;
            json["value"] = obj.value;
            // Untyped until the first Add, so an empty item_list yields an untyped node, not [].
            JsonData item_list_array = new JsonData();
            foreach (Reward_Item_Data item_list in obj.item_list)
            {
                // Each reward item's JSON text is reparsed with JsonMapper.ToObject so it nests as
                // an object.
                item_list_array.Add(JsonMapper.ToObject(item_list.ToJson()));
            }
            json["item_list"] = item_list_array;
        }
        return json.ToJson();
    }
}
