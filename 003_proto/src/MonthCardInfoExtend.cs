/*
 * Converts a MonthCardInfo into a JSON string with card_id, left_time and reward; a null card adds
 * no fields.
 */
using LitJson;
using proto.new_message;



public static class MonthCardInfoExtend
{
	public static string ToJson(this MonthCardInfo obj)
	{
        JsonData json = new JsonData();
		if(obj != null)
		{
            json["card_id"] = obj.card_id;
            json["left_time"] = obj.left_time;
            json["reward"] = obj.reward;
        }
        return json.ToJson();
	}
}
