/* warning: auto-generated file. manual modification is not recommended */

using proto.new_message;
using LitJson;

///
/// c2s_use_timegold_request
/// 
public static class c2s_use_timegold_requestExtend
{
	/// <summary>
	/// A null obj sets no keys.
	/// </summary>
	public static string ToJson(this proto.new_message.c2s_use_timegold_request obj)
	{
		JsonData jsonData = new JsonData();
		if (obj != null)
		{
			// Only city_id is cast to long; op_type, op_id and param2 are assigned uncast, using
			// JsonData's implicit conversion for each type.
			jsonData["op_type"] = obj.op_type;
			jsonData["city_id"] = (long)obj.city_id;
			jsonData["op_id"] = obj.op_id;
			jsonData["param2"] = obj.param2;
		}
		return jsonData.ToJson();
	}
}
