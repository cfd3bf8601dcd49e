using System;

namespace proto.new_message
{
	//请求创建联盟
	//序列通道：Request_LeagueCreate
	public class c2s_league_create_request
	{
		/// <summary>
		/// 联盟Name
		/// </summary>
		public String creat_league_name { get; set; }

		/// <summary>
		/// 联盟Tag
		/// </summary>
		public String creat_league_tag { get; set; }

		/// <summary>
		/// 联盟IconId
		/// </summary>
		public Int32 creat_league_iconid { get; set; }

		/// <summary>
		/// 联盟主语言
		/// </summary>
		public Int32 creat_league_language { get; set; }

		/// <summary>
		/// 联盟统帅的User Id
		/// </summary>
		public UInt64 creat_leader_userid { get; set; }

		/// <summary>
		/// 联盟Flag标志
		/// </summary>
		public Int32 creat_league_flag { get; set; }

		/// <summary>
		/// 保留
		/// </summary>
		public Int32 reserve { get; set; }
	}

	/// <summary>
	/// Writes all seven fields in declaration order. The name and tag strings are not checked for
	/// null or length.
	/// </summary>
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
