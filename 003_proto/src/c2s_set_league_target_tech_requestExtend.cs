/* warning: auto-generated file. manual modification is not recommended */

using proto.new_message;
using LitJson;

///
/// c2s_set_league_target_tech_request
/// 
public static class c2s_set_league_target_tech_requestExtend
{
	/// <summary>
	/// Emits league_id and tech_id, both cast to long; a null obj sets neither key.
	/// </summary>
	public static string ToJson(this proto.new_message.c2s_set_league_target_tech_request obj)
	{
		JsonData jsonData = new JsonData();
		if (obj != null)
		{
			// The long cast selects JsonData's long conversion, keeping the ids as whole numbers.
			jsonData["league_id"] = (long)obj.league_id;
			jsonData["tech_id"] = (long)obj.tech_id;
		}
		return jsonData.ToJson();
	}
}
