using LitJson;
using proto.new_message;



/// <summary>
/// Converts a MarchRelicInfo into a JSON string with this_id, relic_id and relic_level; a null
/// relic adds no fields.
/// </summary>
public static class MarchRelicInfoExtend
{
	public static string ToJson(this MarchRelicInfo obj)
	{
        JsonData json = new JsonData();
		if(obj != null)
		{
            json["this_id"] = obj.this_id;
            json["relic_id"] = obj.relic_id;
            json["relic_level"] = obj.relic_level;
        }
        return json.ToJson();
	}
}
