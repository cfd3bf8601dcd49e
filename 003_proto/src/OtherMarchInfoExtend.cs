using LitJson;
using proto.new_message;



/// <summary>
/// Converts an OtherMarchInfo into a JSON string. All eleven fields are copied as-is under keys of
/// the same name, including relation_type, league_flag, position x and y, type_march and kingID; a
/// null march adds no fields.
/// </summary>
public static class OtherMarchInfoExtend
{
	public static string ToJson(this OtherMarchInfo obj)
	{
        JsonData json = new JsonData();
		if(obj != null)
		{
            json["relation_type"] = obj.relation_type;
            json["userName"] = obj.userName;
            json["icon_id"] = obj.icon_id;
            json["league_flag"] = obj.league_flag;
            json["march_id"] = obj.march_id;
            json["left_time"] = obj.left_time;
            json["total_time"] = obj.total_time;
            json["x"] = obj.x;
            json["y"] = obj.y;
            json["type_march"] = obj.type_march;
            json["kingID"] = obj.kingID;
        }
        return json.ToJson();
	}
}
