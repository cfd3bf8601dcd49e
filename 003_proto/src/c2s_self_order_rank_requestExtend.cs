/* warning: auto-generated file. manual modification is not recommended */

using proto.new_message;
using LitJson;

///
/// c2s_self_order_rank_request
/// 
public static class c2s_self_order_rank_requestExtend
{
	/// <summary>
	/// Serializes the request to JSON text. A null obj adds no fields.
	/// </summary>
	public static string ToJson(this proto.new_message.c2s_self_order_rank_request obj)
	{
		JsonData jsonData = new JsonData();
		if (obj != null)
		{
			// The enum helper returns text, so order_type is stored as a JSON string value.
			jsonData["order_type"] = OrederTypeExtend.ToJson(obj.order_type);
		}
		return jsonData.ToJson();
	}
}
