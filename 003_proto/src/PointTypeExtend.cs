using LitJson;
using proto.new_message;



/// <summary>
/// Ignores the PointType value and always returns the text of a fresh, empty JsonData.
/// </summary>
public static class PointTypeExtend
{
	public static string ToJson(this PointType obj)
	{
        JsonData json = new JsonData();
        return json.ToJson();
	}
}
