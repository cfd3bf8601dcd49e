/* warning: auto-generated file. manual modification is not recommended */

using proto.new_message;
using LitJson;

///
/// c2s_set_target_system_request
/// 
public static class c2s_set_target_system_requestExtend
{
	/// <summary>
	/// A null obj skips both assignments.
	/// </summary>
	public static string ToJson(this proto.new_message.c2s_set_target_system_request obj)
	{
		JsonData jsonData = new JsonData();
		if (obj != null)
		{
			// type is stored as the text SystemTypeExtend.ToJson returns, a string value rather
			// than a nested JSON node, while sys_id is cast to long.
			jsonData["type"] = SystemTypeExtend.ToJson(obj.type);
			jsonData["sys_id"] = (long)obj.sys_id;
		}
		return jsonData.ToJson();
	}
}
