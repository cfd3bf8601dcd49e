using LitJson;
using proto.new_message;



/// <summary>
/// Ignores the Repetition_Name_Type value and always returns the text of a fresh, empty JsonData.
/// </summary>
public static class Repetition_Name_TypeExtend
{
	public static string ToJson(this Repetition_Name_Type obj)
	{
        JsonData json = new JsonData();
        return json.ToJson();
	}
}
