/*
 * Declares a request carrying one UInt64 role_id and a ToJson extension that copies it under the
 * same key.
 */
using System;

namespace proto.new_message
{
	//联盟踢出成员
	//序列通道：Request_KickOutLeague
	[global::ProtoBuf.ProtoContract(Name=@"c2s_kick_out_League_request")]
	public class c2s_kick_out_League_request
	{
		/// <summary>
		/// 被踢出玩家的角色Id
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, Name=@"role_id")]
		public UInt64 role_id { get; set; }
	}

	public static class c2s_kick_out_League_requestExtend
	{
		public static string ToJson(this proto.new_message.c2s_kick_out_League_request obj)
		{
			LitJson.JsonData jsonData = new LitJson.JsonData();
			// Null input skips the write, so the empty JsonData is serialized.
			if (obj != null)
			{
				jsonData["role_id"] = obj.role_id;
			}
			return jsonData.ToJson();
		}
	}
}
