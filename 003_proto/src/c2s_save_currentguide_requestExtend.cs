/* warning: auto-generated file. manual modification is not recommended */

using proto.new_message;
using LitJson;

///
/// c2s_save_currentguide_request
/// 
public static class c2s_save_currentguide_requestExtend
{
	/// <summary>
	/// Serializes the request to JSON text. A null obj adds no fields.
	/// </summary>
	public static string ToJson(this proto.new_message.c2s_save_currentguide_request obj)
	{
		JsonData jsonData = new JsonData();
		if (obj != null)
		{
			// The cast to long writes the guide id as a JSON integer.
			jsonData["currentcompleteid"] = (long)obj.currentcompleteid;
		}
		return jsonData.ToJson();
	}
}
