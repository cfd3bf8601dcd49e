/* warning: auto-generated file. manual modification is not recommended */

using proto.new_message;
using LitJson;

///
/// c2s_set_config_request
/// 
public static class c2s_set_config_requestExtend
{
	/// <summary>
	/// Serializes the request to JSON text. A null obj adds no fields.
	/// </summary>
	public static string ToJson(this proto.new_message.c2s_set_config_request obj)
	{
		JsonData jsonData = new JsonData();
		if (obj != null)
		{
			jsonData["type"] = obj.type;
			// config is written uncast, so its declared type picks the JSON value kind.
			jsonData["config"] = obj.config;
		}
		return jsonData.ToJson();
	}
}
