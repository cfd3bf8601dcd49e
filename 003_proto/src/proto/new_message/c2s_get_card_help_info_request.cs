/*
 * Declares a protobuf request holding one integer and a ToJson extension that writes that integer
 * under the key reverse.
 */
using System;

namespace proto.new_message
{
	//拉取三望头联帮围的帮助信息
	//序列通道：Request_GetCardHelpInfo
	[global::ProtoBuf.ProtoContract(Name=@"c2s_get_card_help_info_request")]
	public class c2s_get_card_help_info_request
	{
		/// <summary>
		/// 是否倒序
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, Name=@"reverse")]
		public Int32 reverse { get; set; }
	}

	public static class c2s_get_card_help_info_requestExtend
	{
		public static string ToJson(this proto.new_message.c2s_get_card_help_info_request obj)
		{
			LitJson.JsonData jsonData = new LitJson.JsonData();
			// A null request skips the assignment and returns the output of an empty JsonData.
			if (obj != null)
			{
				jsonData["reverse"] = obj.reverse;
			}
			return jsonData.ToJson();
		}
	}
}
