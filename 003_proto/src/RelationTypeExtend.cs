using LitJson;
using proto.new_message;



/// <summary>
/// Ignores the RelationType value and always returns the text of a fresh, empty JsonData.
/// </summary>
public static class RelationTypeExtend
{
	public static string ToJson(this RelationType obj)
	{
        JsonData json = new JsonData();
        return json.ToJson();
	}
}
