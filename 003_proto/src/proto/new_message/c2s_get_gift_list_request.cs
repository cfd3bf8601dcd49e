/*
 * Declares a request holding one Int64 user id and a ToJson extension that writes it under
 * user_id.
 */
using System;

namespace proto.new_message
{
	//拉取玩家的赠礼列表
	//序列通道：Request_GetGiftList
	[global::ProtoBuf.ProtoContract(Name=@"c2s_get_gift_list_request")]
	public class c2s_get_gift_list_request
	{
		/// <summary>
		/// 玩家的用户Id
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, Name=@"user_id")]
		public Int64 user_id { get; set; }
	}

	public static class c2s_get_gift_list_requestExtend
	{
		public static string ToJson(this proto.new_message.c2s_get_gift_list_request obj)
		{
			LitJson.JsonData jsonData = new LitJson.JsonData();
			// Skipping the write on null gives an empty object instead of a
			// NullReferenceException.
			if (obj != null)
			{
				jsonData["user_id"] = obj.user_id;
			}
			return jsonData.ToJson();
		}
	}
}
