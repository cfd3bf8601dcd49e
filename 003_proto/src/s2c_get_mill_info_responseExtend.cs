/*
 * Flattens a s2c_get_mill_info_response into a JSON object of seven scalar keys: city_id, the five
 * per-resource times from food_time to sliver_time, and have_item; a null response sets none.
 */
using proto.new_message;
using LitJson;

public static class s2c_get_mill_info_responseExtend
{
    public static string ToJson(this s2c_get_mill_info_response obj)
    {
		JsonData json = new JsonData();
        if (obj != null)
        {
            json["city_id"] = obj.city_id;
            json["food_time"] = obj.food_time;
            json["wood_time"] = obj.wood_time;
            json["stone_time"] = obj.stone_time;
            json["iron_time"] = obj.iron_time;
            json["sliver_time"] = obj.sliver_time;
            json["have_item"] = obj.have_item;
        }
        return json.ToJson();
    }
}
