/*
 * Declares a request carrying one Int32 league_id and a ToJson extension that copies it under that
 * key.
 */
using System;

namespace proto.new_message
{
	//联盟战争宣战请求
	//序列通道：Requset_DeclareWar
	[global::ProtoBuf.ProtoContract(Name=@"c2s_league_declare_war_request")]
	public class c2s_league_declare_war_request
	{
		/// <summary>
		/// Tag 1 is how this field is found in the protobuf encoding, so it must match on both
		/// ends.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, Name=@"league_id")]
		public Int32 league_id { get; set; }
	}

	public static class c2s_league_declare_war_requestExtend
	{
		public static string ToJson(this proto.new_message.c2s_league_declare_war_request obj)
		{
			LitJson.JsonData jsonData = new LitJson.JsonData();
			if (obj != null)
			{
				jsonData["league_id"] = obj.league_id;
			}
			return jsonData.ToJson();
		}
	}
}
