using LitJson;
using proto.new_message;



/// <summary>
/// Ignores the OrederType value and always returns the text of a fresh, empty JsonData.
/// </summary>
public static class OrederTypeExtend
{
	public static string ToJson(this OrederType obj)
	{
        JsonData json = new JsonData();
        return json.ToJson();
	}
}
