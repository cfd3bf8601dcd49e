/* warning: auto-generated file. manual modification is not recommended */

using proto.new_message;
using LitJson;

///
/// c2s_set_league_rank_name_request
/// 
public static class c2s_set_league_rank_name_requestExtend
{
	/// <summary>
	/// A null obj leaves jsonData without keys.
	/// </summary>
	public static string ToJson(this proto.new_message.c2s_set_league_rank_name_request obj)
	{
		JsonData jsonData = new JsonData();
		if (obj != null)
		{
			jsonData["league_id"] = (long)obj.league_id;
			// rank_info is stored as the string league_rank_infoExtend.ToJson returns, so it nests
			// as quoted JSON text rather than an object.
			jsonData["rank_info"] = league_rank_infoExtend.ToJson(obj.rank_info);
		}
		return jsonData.ToJson();
	}
}
