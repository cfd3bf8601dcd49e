using System;

namespace proto.new_message
{
	//申请加入联盟
	//序列通道：Request_LeagueApplyAdd
	public class c2s_league_apply_add_request
	{
		/// <summary>
		/// 申请的联盟Id
		/// </summary>
		public Int64 apply_league_id { get; set; }

		/// <summary>
		/// 操作玩家的UserId
		/// </summary>
		public UInt64 apply_user_id { get; set; }
	}

	/// <summary>
	/// The league id is signed and the user id is unsigned. Each keeps its type in the JSON.
	/// </summary>
	public static class c2s_league_apply_add_requestExtend
	{
		public static string ToJson(this proto.new_message.c2s_league_apply_add_request obj)
		{
			LitJson.JsonData jsonData = new LitJson.JsonData();
			if (obj != null)
			{
				jsonData["apply_league_id"] = obj.apply_league_id;
				jsonData["apply_user_id"] = obj.apply_user_id;
			}
			return jsonData.ToJson();
		}
	}
}
