using proto.new_message;
using LitJson;

/// <summary>
/// Serializes a typed mail reply as a single mail array, each TypeMailInfo nested as an object.
/// </summary>
public static class s2c_get_type_mail_responseExtend
{
    public static string ToJson(this s2c_get_type_mail_response obj)
    {
		JsonData json = new JsonData();
        if (obj != null)
        {
            // No SetJsonType, so with no mail this node stays untyped instead of [].
            JsonData mail_array = new JsonData();
            foreach (TypeMailInfo mail in obj.mail)
            {
                // Each entry's JSON text is reparsed so it nests as an object.
                mail_array.Add(JsonMapper.ToObject(mail.ToJson()));
            }
            json["mail"] = mail_array;
        }
        return json.ToJson();
    }
}
