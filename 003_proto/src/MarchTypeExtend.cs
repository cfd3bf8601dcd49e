/*
 * Ignores the MarchType value and always returns the text of a fresh, empty JsonData.
 */
using LitJson;
using proto.new_message;



public static class MarchTypeExtend
{
	public static string ToJson(this MarchType obj)
	{
        JsonData json = new JsonData();
        return json.ToJson();
	}
}
