/*
 * Declares a request holding one Int64 league_id and a ToJson extension that writes it under that
 * key.
 */
using System;

namespace proto.new_message
{
	//请求联盟申请列表
	//序列通道：Request_LeagueList
	[global::ProtoBuf.ProtoContract(Name=@"c2s_league_apply_list_request")]
	public class c2s_league_apply_list_request
	{
		/// <summary>
		/// 联盟Id
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, Name=@"league_id")]
		public Int64 league_id { get; set; }
	}

	public static class c2s_league_apply_list_requestExtend
	{
		public static string ToJson(this proto.new_message.c2s_league_apply_list_request obj)
		{
			LitJson.JsonData jsonData = new LitJson.JsonData();
			// For a null request the object stays empty instead of throwing.
			if (obj != null)
			{
				jsonData["league_id"] = obj.league_id;
			}
			return jsonData.ToJson();
		}
	}
}
