/* warning: auto-generated file. manual modification is not recommended */

using proto.new_message;
using LitJson;

///
/// error_id
/// 
public static class error_idExtend
{
	/// <summary>
	/// The enum value is never read, so every error_id gives identical text.
	/// </summary>
	public static string ToJson(this proto.new_message.error_id obj)
	{
		JsonData jsonData = new JsonData();
		return jsonData.ToJson();
	}
}
