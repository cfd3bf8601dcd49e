using LitJson;
using proto.new_message;



/// <summary>
/// Ignores the ResType value and always returns the text of a fresh, empty JsonData.
/// </summary>
public static class ResTypeExtend
{
	public static string ToJson(this ResType obj)
	{
        JsonData json = new JsonData();
        return json.ToJson();
	}
}
