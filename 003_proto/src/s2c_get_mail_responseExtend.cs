/*
 * Serializes a paged mail reply: type, page, total, total_page, a mail array of MailData objects,
 * and error_id.
 */
using proto.new_message;
using LitJson;

public static class s2c_get_mail_responseExtend
{
    public static string ToJson(this s2c_get_mail_response obj)
    {
		JsonData json = new JsonData();
        if (obj != null)
        {
            json["type"] = obj.type;
            json["page"] = obj.page;
            json["total"] = obj.total;
            json["total_page"] = obj.total_page;
            // Unlike the extended mail reply, this node is not typed up front, so an empty page
            // leaves it untyped rather than [].
            JsonData mail_array = new JsonData();
            foreach (MailData mail in obj.mail)
            {
                // Each MailData's JSON text is parsed back with JsonMapper.ToObject so it nests as
                // an object.
                mail_array.Add(JsonMapper.ToObject(mail.ToJson()));
            }
            json["mail"] = mail_array;
            json["error_id"] = obj.error_id;
        }
        return json.ToJson();
    }
}
