/* warning: auto-generated file. manual modification is not recommended */

using proto.new_message;
using LitJson;

///
/// c2s_set_league_flag_request
/// 
public static class c2s_set_league_flag_requestExtend
{
	/// <summary>
	/// Serializes the request to JSON text. A null obj adds no fields.
	/// </summary>
	public static string ToJson(this proto.new_message.c2s_set_league_flag_request obj)
	{
		JsonData jsonData = new JsonData();
		if (obj != null)
		{
			// The nested flag becomes an escaped JSON string inside this object, because the
			// helper returns text.
			jsonData["flag_info"] = league_flag_infoExtend.ToJson(obj.flag_info);
		}
		return jsonData.ToJson();
	}
}
