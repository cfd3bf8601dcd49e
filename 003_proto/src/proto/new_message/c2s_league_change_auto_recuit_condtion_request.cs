/*
 * Adds a ToJson extension that copies need_level and need_power into a JSON object, and adds
 * neither key when the request is null.
 */
using System;

namespace proto.new_message
{
	public static class c2s_league_change_auto_recuit_condtion_requestExtend
	{
		public static string ToJson(this proto.new_message.c2s_league_change_auto_recuit_condtion_request obj)
		{
			LitJson.JsonData jsonData = new LitJson.JsonData();
			if (obj != null)
			{
				jsonData["need_level"] = obj.need_level;
				jsonData["need_power"] = obj.need_power;
			}
			return jsonData.ToJson();
		}
	}
}
