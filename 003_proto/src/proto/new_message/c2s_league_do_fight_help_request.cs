/*
 * Adds a ToJson extension that writes help_id into a JSON object and leaves it empty for a null
 * request.
 */
using System;

namespace proto.new_message
{
	public static class c2s_league_do_fight_help_requestExtend
	{
		public static string ToJson(this proto.new_message.c2s_league_do_fight_help_request obj)
		{
			LitJson.JsonData jsonData = new LitJson.JsonData();
			if (obj != null)
			{
				jsonData["help_id"] = obj.help_id;
			}
			return jsonData.ToJson();
		}
	}
}
