using LitJson;
using proto.new_message;



/// <summary>
/// Converts a PlayerJobInfo into a JSON string with type, state, cityID and heroID; a null job adds
/// no fields.
/// </summary>
public static class PlayerJobInfoExtend
{
	public static string ToJson(this PlayerJobInfo obj)
	{
        JsonData json = new JsonData();
		if(obj != null)
		{
            json["type"] = obj.type;
            json["state"] = obj.state;
            json["cityID"] = obj.cityID;
            json["heroID"] = obj.heroID;
        }
        return json.ToJson();
	}
}
