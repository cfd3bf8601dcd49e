/*
 * Adds a ToJson extension that writes wondful_id into a JSON object and adds nothing for a null
 * request.
 */
using System;

namespace proto.new_message
{
	public static class c2s_get_wondful_reward_requestExtend
	{
		public static string ToJson(this proto.new_message.c2s_get_wondful_reward_request obj)
		{
			LitJson.JsonData jsonData = new LitJson.JsonData();
			if (obj != null)
			{
				jsonData["wondful_id"] = obj.wondful_id;
			}
			return jsonData.ToJson();
		}
	}
}
