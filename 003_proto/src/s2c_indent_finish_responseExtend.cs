using proto.new_message;
using LitJson;

/// <summary>
/// Serializes an indent finish reply as error_id and award_info.
/// </summary>
public static class s2c_indent_finish_responseExtend
{
    public static string ToJson(this s2c_indent_finish_response obj)
    {
		JsonData json = new JsonData();
        if (obj != null)
        {
            json["error_id"] = obj.error_id;
            // award_info is stored as its ToJson string, so it appears as quoted JSON text.
            json["award_info"] = obj.award_info.ToJson();
        }
        return json.ToJson();
    }
}
