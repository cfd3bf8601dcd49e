/*
 * Adds a ToJson extension that writes league_id and user_id into a JSON object, or neither key for
 * a null request.
 */
using System;

namespace proto.new_message
{
	public static class c2s_league_destroy_requestExtend
	{
		public static string ToJson(this proto.new_message.c2s_league_destroy_request obj)
		{
			LitJson.JsonData jsonData = new LitJson.JsonData();
			if (obj != null)
			{
				jsonData["league_id"] = obj.league_id;
				jsonData["user_id"] = obj.user_id;
			}
			return jsonData.ToJson();
		}
	}
}
