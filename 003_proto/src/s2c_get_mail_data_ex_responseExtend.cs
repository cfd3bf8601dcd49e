/*
 * Copies error_id, guid, content and reward of an extended mail data reply into a JSON object and
 * returns its text; a null reply sets no keys.
 */
using proto.new_message;
using LitJson;

public static class s2c_get_mail_data_ex_responseExtend
{
    public static string ToJson(this s2c_get_mail_data_ex_response obj)
    {
		JsonData json = new JsonData();
        if (obj != null)
        {
            json["error_id"] = obj.error_id;
            json["guid"] = obj.guid;
            json["content"] = obj.content;
            json["reward"] = obj.reward;
        }
        return json.ToJson();
    }
}
