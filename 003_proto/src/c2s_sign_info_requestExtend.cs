/* warning: auto-generated file. manual modification is not recommended */

using proto.new_message;
using LitJson;

///
/// c2s_sign_info_request
/// 
public static class c2s_sign_info_requestExtend
{
	/// <summary>
	/// The argument is ignored, and the output does not vary.
	/// </summary>
	public static string ToJson(this proto.new_message.c2s_sign_info_request obj)
	{
		JsonData jsonData = new JsonData();
		return jsonData.ToJson();
	}
}
