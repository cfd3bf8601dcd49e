/* warning: auto-generated file. manual modification is not recommended */

using proto.new_message;
using LitJson;

///
/// c2s_set_league_language_request
/// 
public static class c2s_set_league_language_requestExtend
{
	/// <summary>
	/// Serializes the request to JSON text. A null obj adds no fields.
	/// </summary>
	public static string ToJson(this proto.new_message.c2s_set_league_language_request obj)
	{
		JsonData jsonData = new JsonData();
		if (obj != null)
		{
			jsonData["language"] = obj.language;
		}
		return jsonData.ToJson();
	}
}
