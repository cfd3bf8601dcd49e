/*
 * Adds a ToJson extension that copies city_id and type into a JSON object and writes nothing when
 * the request is null.
 */
using System;

namespace proto.new_message
{
	public static class c2s_get_mill_reward_requestExtend
	{
		public static string ToJson(this proto.new_message.c2s_get_mill_reward_request obj)
		{
			LitJson.JsonData jsonData = new LitJson.JsonData();
			if (obj != null)
			{
				jsonData["city_id"] = obj.city_id;
				jsonData["type"] = obj.type;
			}
			return jsonData.ToJson();
		}
	}
}
