using proto.new_message;
using LitJson;

/// <summary>
/// Writes the error_id, heroid and hero_skillID of a hero skill point reply into a JSON object and
/// returns its text.
/// </summary>
public static class s2c_hero_add_skillpoint_responseExtend
{
    public static string ToJson(this s2c_hero_add_skillpoint_response obj)
    {
		JsonData json = new JsonData();
        if (obj != null)
        {
            json["error_id"] = obj.error_id;
            json["heroid"] = obj.heroid;
            json["hero_skillID"] = obj.hero_skillID;
        }
        return json.ToJson();
    }
}
