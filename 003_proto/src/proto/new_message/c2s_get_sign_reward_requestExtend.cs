/*
 * Adds a ToJson extension that copies index and sign_opt into a JSON object and adds no keys for a
 * null request.
 */
using System;

namespace proto.new_message
{
	public static class c2s_get_sign_reward_requestExtend
	{
		public static string ToJson(this proto.new_message.c2s_get_sign_reward_request obj)
		{
			LitJson.JsonData jsonData = new LitJson.JsonData();
			if (obj != null)
			{
				jsonData["index"] = obj.index;
				jsonData["sign_opt"] = obj.sign_opt;
			}
			return jsonData.ToJson();
		}
	}
}
