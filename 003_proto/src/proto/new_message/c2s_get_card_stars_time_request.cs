/*
 * Declares a request holding one Int32 named reserve, with a ToJson extension that emits it under
 * the same key as its protobuf name.
 */
using System;

namespace proto.new_message
{
	//拉取三望头联帮围领取离开倒计时
	//序列通道：Request_GetCardStarTime
	[global::ProtoBuf.ProtoContract(Name=@"c2s_get_card_stars_time_request")]
	public class c2s_get_card_stars_time_request
	{
		/// <summary>
		/// 是否反转
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, Name=@"reserve")]
		public Int32 reserve { get; set; }
	}

	public static class c2s_get_card_stars_time_requestExtend
	{
		public static string ToJson(this proto.new_message.c2s_get_card_stars_time_request obj)
		{
			LitJson.JsonData jsonData = new LitJson.JsonData();
			// On null the object stays empty instead of throwing.
			if (obj != null)
			{
				jsonData["reserve"] = obj.reserve;
			}
			return jsonData.ToJson();
		}
	}
}
