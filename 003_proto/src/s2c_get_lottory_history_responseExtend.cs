/*
 * Serializes a lottery history reply as error_code, player_list and reserve.
 */
using proto.new_message;
using LitJson;

public static class s2c_get_lottory_history_responseExtend
{
    public static string ToJson(this s2c_get_lottory_history_response obj)
    {
		JsonData json = new JsonData();
        if (obj != null)
        {
            json["error_code"] = obj.error_code;
            // player_list's ToJson result is a string, so it lands in the output as quoted JSON
            // text, not a nested object.
            json["player_list"] = obj.player_list.ToJson();
            json["reserve"] = obj.reserve;
        }
        return json.ToJson();
    }
}
