/*
 * Declares a request with one Int32, reverse, and a ToJson extension that copies it under the same
 * key.
 */
using System;

namespace proto.new_message
{
	//过去过邮件类型
	//序列通道：Request_GetTypeMail
	[global::ProtoBuf.ProtoContract(Name=@"c2s_get_type_mail_request")]
	public class c2s_get_type_mail_request
	{
		/// <summary>
		/// 保留使用
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, Name=@"reverse")]
		public Int32 reverse { get; set; }
	}

	public static class c2s_get_type_mail_requestExtend
	{
		public static string ToJson(this proto.new_message.c2s_get_type_mail_request obj)
		{
			LitJson.JsonData jsonData = new LitJson.JsonData();
			// On a null request the key is left out and the empty JsonData is serialized.
			if (obj != null)
			{
				jsonData["reverse"] = obj.reverse;
			}
			return jsonData.ToJson();
		}
	}
}
