/* warning: auto-generated file. manual modification is not recommended */

using proto.new_message;
using LitJson;

///
/// chapter_task_info
/// 
public static class chapter_task_infoExtend
{
	/// <summary>
	/// A null obj leaves jsonData without keys.
	/// </summary>
	public static string ToJson(this proto.new_message.chapter_task_info obj)
	{
		JsonData jsonData = new JsonData();
		if (obj != null)
		{
			// task_id is cast to long; task_value and task_state pass through JsonData's implicit
			// conversions uncast.
			jsonData["task_id"] = (long)obj.task_id;
			jsonData["task_value"] = obj.task_value;
			jsonData["task_state"] = obj.task_state;
		}
		return jsonData.ToJson();
	}
}
