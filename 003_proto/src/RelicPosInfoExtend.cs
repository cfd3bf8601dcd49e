using LitJson;
using proto.new_message;



/// <summary>
/// Converts a RelicPosInfo into a JSON string with relic_pos and this_id; a null value adds no
/// fields.
/// </summary>
public static class RelicPosInfoExtend
{
	public static string ToJson(this RelicPosInfo obj)
	{
        JsonData json = new JsonData();
		if(obj != null)
		{
            json["relic_pos"] = obj.relic_pos;
            json["this_id"] = obj.this_id;
        }
        return json.ToJson();
	}
}
