/*
 * Declares a request that identifies one mail by its String guid and a ToJson extension that
 * writes that guid under the same key.
 */
using System;

namespace proto.new_message
{
	//领取邮件奖励
	//序列通道：Request_GetMailReward
	//注意 只展示最近的50封邮件 
	// 20000911 战斗奖励
	// 20000912 联盟红包赠送奖励
	// 20000913 联盟红包接收奖励
	// 20000502 城堡招募奖励
	// 20000503 城堡征兵奖励
	[global::ProtoBuf.ProtoContract(Name=@"c2s_get_mail_reward_request")]
	public class c2s_get_mail_reward_request
	{
		/// <summary>
		/// 邮件guid
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, Name=@"guid")]
		public String guid { get; set; }
	}

	public static class c2s_get_mail_reward_requestExtend
	{
		public static string ToJson(this proto.new_message.c2s_get_mail_reward_request obj)
		{
			LitJson.JsonData jsonData = new LitJson.JsonData();
			// Without the null check, reading obj.guid on a null request would throw.
			if (obj != null)
			{
				jsonData["guid"] = obj.guid;
			}
			return jsonData.ToJson();
		}
	}
}
