using System;

namespace proto.new_message
{
	//被邀请后操作
	//序列通道：Request_beInvitedOpt
	public class c2s_league_be_invited_opt_request
	{
		/// <summary>
		/// 操作请求的联盟Id
		/// </summary>
		public Int64 league_id { get; set; }

		/// <summary>
		/// 操作类型 1 同意 2 拒绝
		/// </summary>
		public Int64 opt { get; set; }
	}

	/// <summary>
	/// opt is Int64, and only 1 and 2 are documented.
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
