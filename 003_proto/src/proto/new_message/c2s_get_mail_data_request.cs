/*
 * Declares a protobuf request carrying one mail guid string and a ToJson extension that mirrors it
 * under the same key.
 */
using System;

namespace proto.new_message
{
	//拉取一封具体信息
	//序列通道：Request_GetMailContentE
	[global::ProtoBuf.ProtoContract(Name=@"c2s_get_mail_data_request")]
	public class c2s_get_mail_data_request
	{
		/// <summary>
		/// 邮件guid
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, Name=@"guid")]
		public String guid { get; set; }
	}

	public static class c2s_get_mail_data_requestExtend
	{
		public static string ToJson(this proto.new_message.c2s_get_mail_data_request obj)
		{
			LitJson.JsonData jsonData = new LitJson.JsonData();
			// For a null request no key is added, so the empty JsonData is serialized.
			if (obj != null)
			{
				jsonData["guid"] = obj.guid;
			}
			return jsonData.ToJson();
		}
	}
}
