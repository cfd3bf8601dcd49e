/* warning: auto-generated file. manual modification is not recommended */

using proto.new_message;
using LitJson;

///
/// c2s_repetition_name_request
/// 
public static class c2s_repetition_name_requestExtend
{
	/// <summary>
	/// A null obj skips both assignments, leaving jsonData without keys.
	/// </summary>
	public static string ToJson(this proto.new_message.c2s_repetition_name_request obj)
	{
		JsonData jsonData = new JsonData();
		if (obj != null)
		{
			// name_type is stored as the string Repetition_Name_TypeExtend.ToJson returns, not as
			// a nested JSON value.
			jsonData["name_type"] = Repetition_Name_TypeExtend.ToJson(obj.name_type);
			jsonData["name"] = obj.name;
		}
		return jsonData.ToJson();
	}
}
