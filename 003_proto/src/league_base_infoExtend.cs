/* warning: auto-generated file. manual modification is not recommended */

using proto.new_message;
using LitJson;

///
/// league_base_info
/// 
public static class league_base_infoExtend
{
	/// <summary>
	/// Builds a league's JSON from scalar fields, one nested emblem and a rank list; a null obj
	/// skips everything, including the loop.
	/// </summary>
	public static string ToJson(this proto.new_message.league_base_info obj)
	{
		JsonData jsonData = new JsonData();
		if (obj != null)
		{
			jsonData["league_id"] = (long)obj.league_id;
			jsonData["league_kingdom"] = (long)obj.league_kingdom;
			jsonData["league_name"] = obj.league_name;
			jsonData["league_tag"] = obj.league_tag;
			jsonData["league_title"] = obj.league_title;
			jsonData["league_level"] = obj.league_level;
			// league_emblem is stored as the string league_flag_infoExtend.ToJson returns, not as
			// a nested object; that method accepts a null emblem by setting no keys.
			jsonData["league_emblem"] = league_flag_infoExtend.ToJson(obj.league_emblem);
			jsonData["league_declar"] = obj.league_declar;
			jsonData["league_createtime"] = obj.league_createtime;
			jsonData["league_autoaccept"] = obj.league_autoaccept;
			jsonData["league_power"] = obj.league_power;
			jsonData["league_mbercount"] = obj.league_mbercount;
			{
				JsonData strList = new JsonData();
				// league_rank is enumerated without a null check, so it must be non-null; each
				// item's text is parsed by JsonMapper.ToObject into a real array element.
				foreach (var item in obj.league_rank)
				{
					strList.Add(LitJson.JsonMapper.ToObject(league_rank_infoExtend.ToJson(item)));
				}
				jsonData["league_rank"] = strList;
			}
			// leader_userid becomes a double, exact only up to 2^53.
			jsonData["leader_userid"] = (double)obj.leader_userid;
			jsonData["leader_name"] = obj.leader_name;
			jsonData["leader_power"] = obj.leader_power;
			jsonData["leader_iconid"] = obj.leader_iconid;
			jsonData["league_language"] = obj.league_language;
			jsonData["league_army_color"] = obj.league_army_color;
			jsonData["max_count"] = obj.max_count;
		}
		return jsonData.ToJson();
	}
}
