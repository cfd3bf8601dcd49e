/*
 * Declares a request holding one String guid and a ToJson extension that copies it under guid.
 */
using System;

namespace proto.new_message
{
	//拉取一封具体信息(战报)
	//序列通道：Request_GetMailContenEx
	[global::ProtoBuf.ProtoContract(Name=@"c2s_get_mail_data_ex_request")]
	public class c2s_get_mail_data_ex_request
	{
		/// <summary>
		/// 邮件guid
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, Name=@"guid")]
		public String guid { get; set; }
	}

	public static class c2s_get_mail_data_ex_requestExtend
	{
		public static string ToJson(this proto.new_message.c2s_get_mail_data_ex_request obj)
		{
			LitJson.JsonData jsonData = new LitJson.JsonData();
			if (obj != null)
			{
				// guid is written as JSON text, and the code makes no check on its format or
				// whether it is empty.
				jsonData["guid"] = obj.guid;
			}
			return jsonData.ToJson();
		}
	}
}
