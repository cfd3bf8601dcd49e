using LitJson;
using proto.new_message;



/// <summary>
/// Converts a RelicInfo into a JSON string. It copies relic_id, relic_level, the gridX and gridY
/// position, and total_carry and cur_carry under same-named keys; a null relic adds no fields.
/// </summary>
public static class RelicInfoExtend
{
	public static string ToJson(this RelicInfo obj)
	{
        JsonData json = new JsonData();
		if(obj != null)
		{
            json["relic_id"] = obj.relic_id;
            json["relic_level"] = obj.relic_level;
            json["gridX"] = obj.gridX;
            json["gridY"] = obj.gridY;
            json["total_carry"] = obj.total_carry;
            json["cur_carry"] = obj.cur_carry;
        }
        return json.ToJson();
	}
}
