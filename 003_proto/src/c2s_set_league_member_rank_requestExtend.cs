/* warning: auto-generated file. manual modification is not recommended */

using proto.new_message;
using LitJson;

///
/// c2s_set_league_member_rank_request
/// 
public static class c2s_set_league_member_rank_requestExtend
{
	/// <summary>
	/// A null obj skips every assignment.
	/// </summary>
	public static string ToJson(this proto.new_message.c2s_set_league_member_rank_request obj)
	{
		JsonData jsonData = new JsonData();
		if (obj != null)
		{
			// league_id is cast to long but user_id to double, exact only up to 2^53.
			jsonData["league_id"] = (long)obj.league_id;
			// opt_type and rank_level keep their own types via JsonData's implicit conversions.
			jsonData["opt_type"] = obj.opt_type;
			jsonData["user_id"] = (double)obj.user_id;
			jsonData["rank_level"] = obj.rank_level;
		}
		return jsonData.ToJson();
	}
}
