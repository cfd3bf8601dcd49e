/*
 * Declares a request carrying a list of mail guids and a ToJson extension that renders them as a
 * JSON array under guid.
 */
using System;
using System.Collections.Generic;

namespace proto.new_message
{
	//一键领取邮件奖励
	//序列通道：Request_GetManyMailReward
	[global::ProtoBuf.ProtoContract(Name=@"c2s_get_many_mail_reward_request")]
	public class c2s_get_many_mail_reward_request
	{
		/// <summary>
		/// 邮件guid
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, Name=@"guid")]
		public List<String> guid { get; set; } = new List<String>();
	}

	public static class c2s_get_many_mail_reward_requestExtend
	{
		public static string ToJson(this proto.new_message.c2s_get_many_mail_reward_request obj)
		{
			LitJson.JsonData jsonData = new LitJson.JsonData();
			if (obj != null)
			{
				LitJson.JsonData guidList = new LitJson.JsonData();
				// Setting the array type first keeps an empty guid list serialized as an empty
				// array.
				guidList.SetJsonType(LitJson.JsonType.Array);
				// The list defaults to empty but must not be null for this loop.
				foreach (var v in obj.guid)
				{
					guidList.Add(new LitJson.JsonData(v));
				}
				jsonData["guid"] = guidList;
			}
			return jsonData.ToJson();
		}
	}
}
