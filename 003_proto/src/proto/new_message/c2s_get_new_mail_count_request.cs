/*
 * Declares a protobuf request with a single Int32, reverse, and a ToJson extension that writes it
 * under that key.
 */
using System;

namespace proto.new_message
{
	//拉取未读信件
	//序列通道：Request_GetNewMailCount
	[global::ProtoBuf.ProtoContract(Name=@"c2s_get_new_mail_count_request")]
	public class c2s_get_new_mail_count_request
	{
		/// <summary>
		/// 是否反转
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, Name=@"reverse")]
		public Int32 reverse { get; set; }
	}

	public static class c2s_get_new_mail_count_requestExtend
	{
		public static string ToJson(this proto.new_message.c2s_get_new_mail_count_request obj)
		{
			LitJson.JsonData jsonData = new LitJson.JsonData();
			// A null request produces the empty JsonData output instead of throwing.
			if (obj != null)
			{
				jsonData["reverse"] = obj.reverse;
			}
			return jsonData.ToJson();
		}
	}
}
