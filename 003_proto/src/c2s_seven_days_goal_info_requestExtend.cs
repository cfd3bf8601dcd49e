/* warning: auto-generated file. manual modification is not recommended */

using proto.new_message;
using LitJson;

///
/// c2s_seven_days_goal_info_request
/// 
public static class c2s_seven_days_goal_info_requestExtend
{
	/// <summary>
	/// obj is never read, so every call gives the same text.
	/// </summary>
	public static string ToJson(this proto.new_message.c2s_seven_days_goal_info_request obj)
	{
		JsonData jsonData = new JsonData();
		return jsonData.ToJson();
	}
}
