/*
 * Converts a MagicArray into a JSON string with its ma_id and left_time; a null message adds no
 * fields.
 */
using LitJson;
using proto.new_message;



public static class MagicArrayExtend
{
	public static string ToJson(this MagicArray obj)
	{
        JsonData json = new JsonData();
		if(obj != null)
		{
            json["ma_id"] = obj.ma_id;
            json["left_time"] = obj.left_time;
        }
        return json.ToJson();
	}
}
