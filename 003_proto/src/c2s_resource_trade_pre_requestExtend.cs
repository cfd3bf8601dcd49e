/* warning: auto-generated file. manual modification is not recommended */

using proto.new_message;
using LitJson;

///
/// c2s_resource_trade_pre_request
/// 
public static class c2s_resource_trade_pre_requestExtend
{
	/// <summary>
	/// A null obj sets no keys.
	/// </summary>
	public static string ToJson(this proto.new_message.c2s_resource_trade_pre_request obj)
	{
		JsonData jsonData = new JsonData();
		if (obj != null)
		{
			// role_id and target_role_id are stored as doubles, so integer values past 2^53
			// (9007199254740992) may round to a nearby double.
			jsonData["role_id"] = (double)obj.role_id;
			jsonData["target_role_id"] = (double)obj.target_role_id;
			// The other three fields are cast to long, keeping exact integers.
			jsonData["target_city_id"] = (long)obj.target_city_id;
			jsonData["resource_type"] = (long)obj.resource_type;
			jsonData["resource_option_city_id"] = (long)obj.resource_option_city_id;
		}
		return jsonData.ToJson();
	}
}
