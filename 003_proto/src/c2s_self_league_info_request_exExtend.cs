/* warning: auto-generated file. manual modification is not recommended */

using proto.new_message;
using LitJson;

///
/// c2s_self_league_info_request_ex
/// 
public static class c2s_self_league_info_request_exExtend
{
	/// <summary>
	/// obj is never read. The result is the same for any instance or for null.
	/// </summary>
	public static string ToJson(this proto.new_message.c2s_self_league_info_request_ex obj)
	{
		JsonData jsonData = new JsonData();
		return jsonData.ToJson();
	}
}
