/*
 * Serializes a mail data reply as error_id and mail.
 */
using proto.new_message;
using LitJson;

public static class s2c_get_mail_data_responseExtend
{
    public static string ToJson(this s2c_get_mail_data_response obj)
    {
		JsonData json = new JsonData();
        if (obj != null)
        {
            json["error_id"] = obj.error_id;
            // mail is stored as its ToJson string, so it appears as quoted JSON text rather than a
            // nested object.
            json["mail"] = obj.mail.ToJson();
        }
        return json.ToJson();
    }
}
