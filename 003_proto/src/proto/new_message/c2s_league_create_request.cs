/*
 * Adds a ToJson extension that copies seven league-creation fields, from creat_league_name to
 * reserve, into a JSON object under their own names, and a null request adds none of them.
 */
using System;

namespace proto.new_message
{
	public static class c2s_league_create_requestExtend
	{
		public static string ToJson(this proto.new_message.c2s_league_create_request obj)
		{
			LitJson.JsonData jsonData = new LitJson.JsonData();
			if (obj != null)
			{
				jsonData["creat_league_name"] = obj.creat_league_name;
				jsonData["creat_league_tag"] = obj.creat_league_tag;
				jsonData["creat_league_iconid"] = obj.creat_league_iconid;
				jsonData["creat_league_language"] = obj.creat_league_language;
				jsonData["creat_leader_userid"] = obj.creat_leader_userid;
				jsonData["creat_league_flag"] = obj.creat_league_flag;
				jsonData["reserve"] = obj.reserve;
			}
			return jsonData.ToJson();
		}
	}
}
