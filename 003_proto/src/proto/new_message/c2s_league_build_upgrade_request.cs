/*
 * Declares a request holding one Int64 type and a ToJson extension that writes it under the same
 * key.
 */
using System;

namespace proto.new_message
{
	//联盟建筑升级
	//序列通道：Request_LeagueBuildUpgrade
	//注意 说明： 这里发送是玩法类型11-联盟建筑的配置Id 
	[global::ProtoBuf.ProtoContract(Name=@"c2s_league_build_upgrade_request")]
	public class c2s_league_build_upgrade_request
	{
		/// <summary>
		/// 联盟建筑
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, Name=@"type")]
		public Int64 type { get; set; }
	}

	public static class c2s_league_build_upgrade_requestExtend
	{
		public static string ToJson(this proto.new_message.c2s_league_build_upgrade_request obj)
		{
			LitJson.JsonData jsonData = new LitJson.JsonData();
			// A null request leaves the JsonData empty instead of throwing, so the call always
			// returns a string.
			if (obj != null)
			{
				jsonData["type"] = obj.type;
			}
			return jsonData.ToJson();
		}
	}
}
