/* warning: auto-generated file. manual modification is not recommended */

using proto.new_message;
using LitJson;

///
/// c2s_server_status_notify
/// 
public static class c2s_server_status_notifyExtend
{
	/// <summary>
	/// Serializes the notify to JSON text. A null obj adds no fields.
	/// </summary>
	public static string ToJson(this proto.new_message.c2s_server_status_notify obj)
	{
		JsonData jsonData = new JsonData();
		if (obj != null)
		{
			jsonData["serverID"] = (long)obj.serverID;
			jsonData["status"] = (long)obj.status;
		}
		return jsonData.ToJson();
	}
}
