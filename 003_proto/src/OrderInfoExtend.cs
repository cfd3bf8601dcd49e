/*
 * Converts an OrderInfo into a JSON string with name and scores; a null entry adds no fields.
 */
using LitJson;
using proto.new_message;



public static class OrderInfoExtend
{
	public static string ToJson(this OrderInfo obj)
	{
        JsonData json = new JsonData();
		if(obj != null)
		{
            json["name"] = obj.name;
            json["scores"] = obj.scores;
        }
        return json.ToJson();
	}
}
