/* warning: auto-generated file. manual modification is not recommended */

using proto.new_message;
using LitJson;

///
/// internal_operate_type
/// 
public static class internal_operate_typeExtend
{
	/// <summary>
	/// The argument is ignored, and the output does not vary.
	/// </summary>
	public static string ToJson(this proto.new_message.internal_operate_type obj)
	{
		JsonData jsonData = new JsonData();
		return jsonData.ToJson();
	}
}
