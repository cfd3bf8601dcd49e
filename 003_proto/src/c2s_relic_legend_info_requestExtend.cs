/* warning: auto-generated file. manual modification is not recommended */

using proto.new_message;
using LitJson;

///
/// c2s_relic_legend_info_request
/// 
public static class c2s_relic_legend_info_requestExtend
{
	/// <summary>
	/// The obj value is never read, so every instance, null included, gives the same output.
	/// </summary>
	public static string ToJson(this proto.new_message.c2s_relic_legend_info_request obj)
	{
		JsonData jsonData = new JsonData();
		return jsonData.ToJson();
	}
}
