/*
 * Adds a ToJson extension that copies opt_type and task_id into a JSON object and returns the
 * empty-JsonData form for a null request.
 */
using System;

namespace proto.new_message
{
	public static class c2s_get_chapter_reward_requestExtend
	{
		public static string ToJson(this proto.new_message.c2s_get_chapter_reward_request obj)
		{
			LitJson.JsonData jsonData = new LitJson.JsonData();
			if (obj != null)
			{
				jsonData["opt_type"] = obj.opt_type;
				jsonData["task_id"] = obj.task_id;
			}
			return jsonData.ToJson();
		}
	}
}
