/*
 * Converts a MapPos into a JSON string with kingID, gird_x and gird_y, keeping the field spelling
 * in the keys.
 */
using LitJson;
using proto.new_message;



public static class MapPosExtend
{
	public static string ToJson(this MapPos obj)
	{
        JsonData json = new JsonData();
		if(obj != null)
		{
            json["kingID"] = obj.kingID;
            json["gird_x"] = obj.gird_x;
            json["gird_y"] = obj.gird_y;
        }
        return json.ToJson();
	}
}
