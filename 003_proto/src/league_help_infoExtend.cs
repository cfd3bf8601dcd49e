/* warning: auto-generated file. manual modification is not recommended */

using proto.new_message;
using LitJson;

///
/// league_help_info
/// 
public static class league_help_infoExtend
{
	/// <summary>
	/// Writes thirteen keys for one help entry; a null obj writes none.
	/// </summary>
	public static string ToJson(this proto.new_message.league_help_info obj)
	{
		JsonData jsonData = new JsonData();
		if (obj != null)
		{
			// help_id and applicant_id are cast to double, exact only up to 2^53, while city_id is
			// cast to long.
			jsonData["help_id"] = (double)obj.help_id;
			jsonData["city_id"] = (long)obj.city_id;
			// The remaining ten fields go in uncast through JsonData's implicit conversions.
			jsonData["operate_type"] = obj.operate_type;
			jsonData["pox_index"] = obj.pox_index;
			jsonData["config_id"] = obj.config_id;
			jsonData["applicant_id"] = (double)obj.applicant_id;
			jsonData["applicant_name"] = obj.applicant_name;
			jsonData["rank_level"] = obj.rank_level;
			// cur_help_count and max_help_count are copied as given; nothing here compares them.
			jsonData["cur_help_count"] = obj.cur_help_count;
			jsonData["max_help_count"] = obj.max_help_count;
			jsonData["hero_level"] = obj.hero_level;
			jsonData["hero_name"] = obj.hero_name;
			jsonData["hero_face"] = obj.hero_face;
		}
		return jsonData.ToJson();
	}
}
