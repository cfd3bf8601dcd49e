/*
 * Converts a MagicBoxInfo into a JSON string with Item_Id and Item_count; a null message adds no
 * fields.
 */
using LitJson;
using proto.new_message;



public static class MagicBoxInfoExtend
{
	public static string ToJson(this MagicBoxInfo obj)
	{
        JsonData json = new JsonData();
		if(obj != null)
		{
            json["Item_Id"] = obj.Item_Id;
            json["Item_count"] = obj.Item_count;
        }
        return json.ToJson();
	}
}
