/*
 * Adds a ToJson extension that writes city_id into a JSON object and leaves the object empty for a
 * null request.
 */
using System;

namespace proto.new_message
{
	public static class c2s_get_city_relic_info_ex_requestExtend
	{
		public static string ToJson(this proto.new_message.c2s_get_city_relic_info_ex_request obj)
		{
			LitJson.JsonData jsonData = new LitJson.JsonData();
			if (obj != null)
			{
				jsonData["city_id"] = obj.city_id;
			}
			return jsonData.ToJson();
		}
	}
}
