/* warning: auto-generated file. manual modification is not recommended */

using proto.new_message;
using LitJson;

///
/// c2s_search_player_or_league_requestEx
/// 
public static class c2s_search_player_or_league_requestExExtend
{
	/// <summary>
	/// Same keys as the search request without the Ex suffix, plus page; a null obj sets no keys.
	/// </summary>
	public static string ToJson(this proto.new_message.c2s_search_player_or_league_requestEx obj)
	{
		JsonData jsonData = new JsonData();
		if (obj != null)
		{
			// Fields are assigned uncast, relying on JsonData's implicit conversion for each
			// field's own type.
			jsonData["search_type"] = obj.search_type;
			jsonData["search_name"] = obj.search_name;
			jsonData["page"] = obj.page;
		}
		return jsonData.ToJson();
	}
}
