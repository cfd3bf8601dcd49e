/*
 * Writes the error_code, reward_type and reward_id of a liveness reward reply into one JSON object
 * and returns its text; a null reply sets none.
 */
using proto.new_message;
using LitJson;

public static class s2c_get_liveness_reward_responseExtend
{
    public static string ToJson(this s2c_get_liveness_reward_response obj)
    {
		JsonData json = new JsonData();
        if (obj != null)
        {
            json["error_code"] = obj.error_code;
            json["reward_type"] = obj.reward_type;
            json["reward_id"] = obj.reward_id;
        }
        return json.ToJson();
    }
}
