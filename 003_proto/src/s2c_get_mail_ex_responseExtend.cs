/*
 * Serializes a paged extended mail reply: type, page, total and total_page, then a mail array of
 * MailDataEx objects, then error_id.
 */
using proto.new_message;
using LitJson;

public static class s2c_get_mail_ex_responseExtend
{
    public static string ToJson(this s2c_get_mail_ex_response obj)
    {
		JsonData json = new JsonData();
        if (obj != null)
        {
            json["type"] = obj.type;
            json["page"] = obj.page;
            json["total"] = obj.total;
            json["total_page"] = obj.total_page;
            JsonData mail_array = new JsonData();
            // Typing the node as an array up front makes an empty mail page serialize as []
            // instead of an untyped node.
            mail_array.SetJsonType(JsonType.Array);
            foreach (MailDataEx mail in obj.mail)
            {
                // Each MailDataEx is turned into JSON text and reparsed, so it nests as an object.
                mail_array.Add(JsonMapper.ToObject(mail.ToJson()));
            }
            json["mail"] = mail_array;
            json["error_id"] = obj.error_id;
        }
        return json.ToJson();
    }
}
