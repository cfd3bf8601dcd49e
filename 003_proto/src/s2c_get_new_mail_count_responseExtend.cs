using proto.new_message;
using LitJson;

/// <summary>
/// Serializes a new mail count reply as a JSON object with the single key count.
/// </summary>
public static class s2c_get_new_mail_count_responseExtend
{
    public static string ToJson(this s2c_get_new_mail_count_response obj)
    {
		JsonData json = new JsonData();
        if (obj != null)
        {
            json["count"] = obj.count;
        }
        return json.ToJson();
    }
}
