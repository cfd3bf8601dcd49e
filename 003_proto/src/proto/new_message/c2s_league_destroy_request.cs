using System;

namespace proto.new_message
{
	//联盟解散
	//序列通道：Request_LeagueDestroy
	public class c2s_league_destroy_request
	{
		/// <summary>
		/// 联盟Id
		/// </summary>
		public Int64 league_id { get; set; }

		/// <summary>
		/// 用户Id
		/// </summary>
		public UInt64 user_id { get; set; }
	}

	/// <summary>
	/// Writes league_id, then user_id. A null request yields the JSON of an empty JsonData.
	/// </summary>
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
