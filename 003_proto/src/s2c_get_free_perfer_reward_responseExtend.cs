/*
 * Serializes a s2c_get_free_perfer_reward_response into JSON text holding only error_id; a null
 * response sets no keys.
 */
using proto.new_message;
using LitJson;

public static class s2c_get_free_perfer_reward_responseExtend
{
    public static string ToJson(this s2c_get_free_perfer_reward_response obj)
    {
		JsonData json = new JsonData();
        if (obj != null)
        {
            json["error_id"] = obj.error_id;
        }
        return json.ToJson();
    }
}
