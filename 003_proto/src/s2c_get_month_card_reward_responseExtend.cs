using proto.new_message;
using LitJson;

/// <summary>
/// Writes the error_code and card_id of a month card reward reply into a JSON object and returns
/// its text.
/// </summary>
public static class s2c_get_month_card_reward_responseExtend
{
    public static string ToJson(this s2c_get_month_card_reward_response obj)
    {
		JsonData json = new JsonData();
        if (obj != null)
        {
            json["error_code"] = obj.error_code;
            json["card_id"] = obj.card_id;
        }
        return json.ToJson();
    }
}
