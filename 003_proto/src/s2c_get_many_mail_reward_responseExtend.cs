using proto.new_message;
using LitJson;

/// <summary>
/// Extension that renders the reward reply for several mails, with their guids as an array.
/// </summary>
public static class s2c_get_many_mail_reward_responseExtend
{
    public static string ToJson(this s2c_get_many_mail_reward_response obj)
    {
		JsonData json = new JsonData();
        if (obj != null)
        {
            json["error_id"] = obj.error_id;
            // The node is typed as an array, so an empty guid list is written as [].
            JsonData guid_array = new JsonData();
            guid_array.SetJsonType(JsonType.Array);
            foreach (string guid in obj.guid)
            {
                guid_array.Add(new JsonData(guid));
            }
            json["guid"] = guid_array;
            json["reward"] = obj.reward;
        }
        return json.ToJson();
    }
}
