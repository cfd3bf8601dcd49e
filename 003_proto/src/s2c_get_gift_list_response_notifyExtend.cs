/*
 * Serializes a s2c_get_gift_list_response_notify to JSON text: error_id, then giftIDlist with each
 * uint wrapped in its own JsonData element, then leftTime. A null object sets no keys, so only the
 * empty node is serialized.
 */
using proto.new_message;
using LitJson;

public static class s2c_get_gift_list_response_notifyExtend
{
    public static string ToJson(this s2c_get_gift_list_response_notify obj)
    {
		JsonData json = new JsonData();
        if (obj != null)
        {
            json["error_id"] = obj.error_id;
            // The node is typed as an array, so an empty giftIDlist is written as [].
            JsonData giftIDlist_array = new JsonData();
            giftIDlist_array.SetJsonType(JsonType.Array);
            foreach (uint giftIDlist in obj.giftIDlist)
            {
                giftIDlist_array.Add(new JsonData(giftIDlist));
            }
            json["giftIDlist"] = giftIDlist_array;
            // leftTime is set after the array, so it follows giftIDlist in key order.
            json["leftTime"] = obj.leftTime;
        }
        return json.ToJson();
    }
}
