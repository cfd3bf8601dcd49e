/*
 * Serializes a magic point purchase reply to JSON: error, item_id and item_count.
 */
using proto.new_message;
using LitJson;

public static class s2c_get_magic_point_buy_responseExtend
{
    public static string ToJson(this s2c_get_magic_point_buy_response obj)
    {
		JsonData json = new JsonData();
        if (obj != null)
        {
            // The cast to long makes JsonData hold error as a number.
            json["error"] = (long)obj.error;
            json["item_id"] = obj.item_id;
            json["item_count"] = obj.item_count;
        }
        return json.ToJson();
    }
}
