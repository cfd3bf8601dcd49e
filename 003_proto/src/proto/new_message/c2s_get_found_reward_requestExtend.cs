/*
 * Adds a ToJson extension that writes get_level into a JSON object, which stays empty for a null
 * request.
 */
using System;

namespace proto.new_message
{
	public static class c2s_get_found_reward_requestExtend
	{
		public static string ToJson(this proto.new_message.c2s_get_found_reward_request obj)
		{
			LitJson.JsonData jsonData = new LitJson.JsonData();
			if (obj != null)
			{
				jsonData["get_level"] = obj.get_level;
			}
			return jsonData.ToJson();
		}
	}
}
