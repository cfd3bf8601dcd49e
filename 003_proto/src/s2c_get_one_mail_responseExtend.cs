using proto.new_message;
using LitJson;

/// <summary>
/// Serializes a single mail reply as error_id, mail and content.
/// </summary>
public static class s2c_get_one_mail_responseExtend
{
    public static string ToJson(this s2c_get_one_mail_response obj)
    {
		JsonData json = new JsonData();
        if (obj != null)
        {
            json["error_id"] = obj.error_id;
            // mail is stored as its ToJson string, so it appears as quoted JSON text rather than
            // an object.
            json["mail"] = obj.mail.ToJson();
            json["content"] = obj.content;
        }
        return json.ToJson();
    }
}
