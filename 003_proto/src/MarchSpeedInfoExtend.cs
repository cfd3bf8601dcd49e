using LitJson;
using proto.new_message;



/// <summary>
/// Converts a MarchSpeedInfo into a JSON string with march_speed and march_time; a null value adds
/// no fields.
/// </summary>
public static class MarchSpeedInfoExtend
{
	public static string ToJson(this MarchSpeedInfo obj)
	{
        JsonData json = new JsonData();
		if(obj != null)
		{
            json["march_speed"] = obj.march_speed;
            json["march_time"] = obj.march_time;
        }
        return json.ToJson();
	}
}
