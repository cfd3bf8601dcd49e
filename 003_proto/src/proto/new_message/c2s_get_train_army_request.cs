/*
 * Adds a ToJson extension that writes city_id and title_id into a JSON object, and skips both for
 * a null request.
 */
using System;

namespace proto.new_message
{
	public static class c2s_get_train_army_requestExtend
	{
		public static string ToJson(this proto.new_message.c2s_get_train_army_request obj)
		{
			LitJson.JsonData jsonData = new LitJson.JsonData();
			if (obj != null)
			{
				jsonData["city_id"] = obj.city_id;
				jsonData["title_id"] = obj.title_id;
			}
			return jsonData.ToJson();
		}
	}
}
