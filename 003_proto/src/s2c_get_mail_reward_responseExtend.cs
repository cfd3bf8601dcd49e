/*
 * Writes error_id, guid and reward of a mail reward reply into a JSON object and returns its text;
 * a null reply sets no keys.
 */
using proto.new_message;
using LitJson;

public static class s2c_get_mail_reward_responseExtend
{
    public static string ToJson(this s2c_get_mail_reward_response obj)
    {
		JsonData json = new JsonData();
        if (obj != null)
        {
            json["error_id"] = obj.error_id;
            json["guid"] = obj.guid;
            json["reward"] = obj.reward;
        }
        return json.ToJson();
    }
}
