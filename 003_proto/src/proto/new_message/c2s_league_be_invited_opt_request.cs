/*
 * Adds a ToJson extension that writes league_id and opt into a JSON object, and copies opt without
 * checking it against any set of values.
 */
using System;

namespace proto.new_message
{
	/// <summary>
	/// For opt, only 1 and 2 are documented.
	/// </summary>
	public static class c2s_league_be_invited_opt_requestExtend
	{
		public static string ToJson(this proto.new_message.c2s_league_be_invited_opt_request obj)
		{
			LitJson.JsonData jsonData = new LitJson.JsonData();
			if (obj != null)
			{
				jsonData["league_id"] = obj.league_id;
				jsonData["opt"] = obj.opt;
			}
			return jsonData.ToJson();
		}
	}
}
