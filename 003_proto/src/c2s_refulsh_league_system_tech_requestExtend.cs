/* warning: auto-generated file. manual modification is not recommended */

using proto.new_message;
using LitJson;

///
/// c2s_refulsh_league_system_tech_request
/// 
public static class c2s_refulsh_league_system_tech_requestExtend
{
	/// <summary>
	/// Serializes the request to JSON text. A null obj adds no fields.
	/// </summary>
	public static string ToJson(this proto.new_message.c2s_refulsh_league_system_tech_request obj)
	{
		JsonData jsonData = new JsonData();
		if (obj != null)
		{
			// The cast to long selects LitJson's long overload, so the id is written as an
			// integer.
			jsonData["league_id"] = (long)obj.league_id;
		}
		return jsonData.ToJson();
	}
}
