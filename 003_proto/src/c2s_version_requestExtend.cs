/* warning: auto-generated file. manual modification is not recommended */

using proto.new_message;
using LitJson;

///
/// c2s_version_request
/// 
public static class c2s_version_requestExtend
{
	/// <summary>
	/// Serializes the request to JSON text. When obj is null, no fields are set.
	/// </summary>
	public static string ToJson(this proto.new_message.c2s_version_request obj)
	{
		JsonData jsonData = new JsonData();
		if (obj != null)
		{
			jsonData["version"] = (long)obj.version;
			jsonData["client_info"] = obj.client_info;
		}
		return jsonData.ToJson();
	}
}
