using proto.new_message;
using LitJson;

/// <summary>
/// Serializes a s2c_get_wondful_reward_response as error_code, wondful_id and type.
/// </summary>
public static class s2c_get_wondful_reward_responseExtend
{
    public static string ToJson(this s2c_get_wondful_reward_response obj)
    {
		JsonData json = new JsonData();
        if (obj != null)
        {
            json["error_code"] = obj.error_code;
            json["wondful_id"] = obj.wondful_id;
            // The cast to long makes JsonData hold type as a number.
            json["type"] = (long)obj.type;
        }
        return json.ToJson();
    }
}
