using proto.new_message;
using LitJson;

/// <summary>
/// Copies error_code, city_id, reward_type and reward_count of a relic worship reward reply into a
/// JSON object and returns its text; a null reply sets no keys.
/// </summary>
public static class s2c_get_relic_worship_reward_responseExtend
{
    public static string ToJson(this s2c_get_relic_worship_reward_response obj)
    {
		JsonData json = new JsonData();
        if (obj != null)
        {
            json["error_code"] = obj.error_code;
            json["city_id"] = obj.city_id;
            json["reward_type"] = obj.reward_type;
            json["reward_count"] = obj.reward_count;
        }
        return json.ToJson();
    }
}
