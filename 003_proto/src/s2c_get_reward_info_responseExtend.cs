using proto.new_message;
using LitJson;

/// <summary>
/// Serializes a reward info reply: error_code, city_id, reward_opr and config_id, then reward_list,
/// then reserve.
/// </summary>
public static class s2c_get_reward_info_responseExtend
{
    public static string ToJson(this s2c_get_reward_info_response obj)
    {
		JsonData json = new JsonData();
        if (obj != null)
        {
            json["error_code"] = obj.error_code;
            json["city_id"] = obj.city_id;
            json["reward_opr"] = obj.reward_opr;
            json["config_id"] = obj.config_id;
            // reward_list is stored as its ToJson string, so it appears as quoted JSON text inside
            // the object.
            json["reward_list"] = obj.reward_list.ToJson();
            json["reserve"] = obj.reserve;
        }
        return json.ToJson();
    }
}
