/* warning: auto-generated file. manual modification is not recommended */

using proto.new_message;
using LitJson;

///
/// c2s_single_time_queue_request
/// 
public static class c2s_single_time_queue_requestExtend
{
	/// <summary>
	/// A null obj leaves jsonData without keys.
	/// </summary>
	public static string ToJson(this proto.new_message.c2s_single_time_queue_request obj)
	{
		JsonData jsonData = new JsonData();
		if (obj != null)
		{
			// Only city_id is cast to long; operate_type and progress_id pass through JsonData's
			// implicit conversion for their own types.
			jsonData["city_id"] = (long)obj.city_id;
			jsonData["operate_type"] = obj.operate_type;
			jsonData["progress_id"] = obj.progress_id;
		}
		return jsonData.ToJson();
	}
}
