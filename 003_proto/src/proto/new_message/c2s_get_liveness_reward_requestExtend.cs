/*
 * Adds a ToJson extension that copies reward_type and reward_id into a JSON object, and a null
 * request leaves the object empty.
 */
using System;

namespace proto.new_message
{
	public static class c2s_get_liveness_reward_requestExtend
	{
		public static string ToJson(this proto.new_message.c2s_get_liveness_reward_request obj)
		{
			LitJson.JsonData jsonData = new LitJson.JsonData();
			if (obj != null)
			{
				jsonData["reward_type"] = obj.reward_type;
				jsonData["reward_id"] = obj.reward_id;
			}
			return jsonData.ToJson();
		}
	}
}
