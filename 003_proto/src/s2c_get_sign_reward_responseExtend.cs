using proto.new_message;
using LitJson;

/// <summary>
/// Flattens a sign-in reward reply into a JSON object of eight scalar keys, from error_code through
/// next_sign_time, including both the sign_ and csign_ index and count fields; a null reply sets
/// none.
/// </summary>
public static class s2c_get_sign_reward_responseExtend
{
    public static string ToJson(this s2c_get_sign_reward_response obj)
    {
		JsonData json = new JsonData();
        if (obj != null)
        {
            json["error_code"] = obj.error_code;
            json["index"] = obj.index;
            json["sign_opt"] = obj.sign_opt;
            json["sign_index"] = obj.sign_index;
            json["sign_today"] = obj.sign_today;
            json["csign_index"] = obj.csign_index;
            json["csign_count"] = obj.csign_count;
            json["next_sign_time"] = obj.next_sign_time;
        }
        return json.ToJson();
    }
}
