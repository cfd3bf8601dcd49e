using LitJson;
using proto.new_message;



/// <summary>
/// Ignores the ProtoVersion value and always returns the text of a fresh, empty JsonData.
/// </summary>
public static class ProtoVersionExtend
{
	public static string ToJson(this ProtoVersion obj)
	{
        JsonData json = new JsonData();
        return json.ToJson();
	}
}
