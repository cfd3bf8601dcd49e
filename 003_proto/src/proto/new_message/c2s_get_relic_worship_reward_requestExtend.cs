/*
 * Adds a ToJson extension that writes city_id and reward_type into a JSON object, and for a null
 * request neither key is added.
 */
using System;

namespace proto.new_message
{
	public static class c2s_get_relic_worship_reward_requestExtend
	{
		public static string ToJson(this proto.new_message.c2s_get_relic_worship_reward_request obj)
		{
			LitJson.JsonData jsonData = new LitJson.JsonData();
			if (obj != null)
			{
				jsonData["city_id"] = obj.city_id;
				jsonData["reward_type"] = obj.reward_type;
			}
			return jsonData.ToJson();
		}
	}
}
