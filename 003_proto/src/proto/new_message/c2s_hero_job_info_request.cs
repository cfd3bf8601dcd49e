/*
 * Declares a request carrying one Int64 user_id and a ToJson extension that writes it under that
 * key.
 */
using System;

namespace proto.new_message
{
	//拉取武将职业信息请求
	//序列通道：Request_PlHeroJobInfo
	[global::ProtoBuf.ProtoContract(Name=@"c2s_hero_job_info_request")]
	public class c2s_hero_job_info_request
	{
		/// <summary>
		/// 玩家Id
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, Name=@"user_id")]
		public Int64 user_id { get; set; }
	}

	public static class c2s_hero_job_info_requestExtend
	{
		public static string ToJson(this proto.new_message.c2s_hero_job_info_request obj)
		{
			LitJson.JsonData jsonData = new LitJson.JsonData();
			// A null request yields the empty JsonData output instead of throwing.
			if (obj != null)
			{
				jsonData["user_id"] = obj.user_id;
			}
			return jsonData.ToJson();
		}
	}
}
