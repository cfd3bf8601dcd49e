using LitJson;
using proto.new_message;



/// <summary>
/// Converts a PlayerInvitInfo into a JSON string with user_id, icon, name, power and tag; a null
/// invite adds no fields.
/// </summary>
public static class PlayerInvitInfoExtend
{
	public static string ToJson(this PlayerInvitInfo obj)
	{
        JsonData json = new JsonData();
		if(obj != null)
		{
            json["user_id"] = obj.user_id;
            json["icon"] = obj.icon;
            json["name"] = obj.name;
            json["power"] = obj.power;
            json["tag"] = obj.tag;
        }
        return json.ToJson();
	}
}
