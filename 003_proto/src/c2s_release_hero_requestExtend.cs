/* warning: auto-generated file. manual modification is not recommended */

using proto.new_message;
using LitJson;

///
/// c2s_release_hero_request
/// 
public static class c2s_release_hero_requestExtend
{
	/// <summary>
	/// Serializes the request to JSON text. When obj is null, no fields are set.
	/// </summary>
	public static string ToJson(this proto.new_message.c2s_release_hero_request obj)
	{
		JsonData jsonData = new JsonData();
		if (obj != null)
		{
			// Both ids are cast to long so they go through LitJson's integer overload.
			jsonData["castle_id"] = (long)obj.castle_id;
			jsonData["hero_id"] = (long)obj.hero_id;
		}
		return jsonData.ToJson();
	}
}
