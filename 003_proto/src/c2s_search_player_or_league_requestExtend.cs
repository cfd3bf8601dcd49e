/* warning: auto-generated file. manual modification is not recommended */

using proto.new_message;
using LitJson;

///
/// c2s_search_player_or_league_request
/// 
public static class c2s_search_player_or_league_requestExtend
{
	/// <summary>
	/// Produces search_type and search_name only; with a null obj neither key is written.
	/// </summary>
	public static string ToJson(this proto.new_message.c2s_search_player_or_league_request obj)
	{
		JsonData jsonData = new JsonData();
		if (obj != null)
		{
			// Both values are assigned uncast through JsonData's implicit conversions.
			jsonData["search_type"] = obj.search_type;
			jsonData["search_name"] = obj.search_name;
		}
		return jsonData.ToJson();
	}
}
