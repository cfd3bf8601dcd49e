/* warning: auto-generated file. manual modification is not recommended */

using proto.new_message;
using LitJson;

///
/// c2s_unlock_reward_request
/// 
public static class c2s_unlock_reward_requestExtend
{
	/// <summary>
	/// Serializes the request to JSON text. When obj is null, no fields are set.
	/// </summary>
	public static string ToJson(this proto.new_message.c2s_unlock_reward_request obj)
	{
		JsonData jsonData = new JsonData();
		if (obj != null)
		{
			jsonData["city_id"] = (long)obj.city_id;
			jsonData["pos_index"] = obj.pos_index;
		}
		return jsonData.ToJson();
	}
}
