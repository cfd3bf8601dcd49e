/*
 * Declares a request carrying one Int64 indent_id and a ToJson extension that copies it under that
 * key.
 */
using System;

namespace proto.new_message
{
	//完成订单领奖
	//序列通道：Request_IndentFinish
	[global::ProtoBuf.ProtoContract(Name=@"c2s_indent_finish_request")]
	public class c2s_indent_finish_request
	{
		/// <summary>
		/// 订单Id
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, Name=@"indent_id")]
		public Int64 indent_id { get; set; }
	}

	public static class c2s_indent_finish_requestExtend
	{
		public static string ToJson(this proto.new_message.c2s_indent_finish_request obj)
		{
			LitJson.JsonData jsonData = new LitJson.JsonData();
			// When obj is null, no key is written and the empty object is returned.
			if (obj != null)
			{
				jsonData["indent_id"] = obj.indent_id;
			}
			return jsonData.ToJson();
		}
	}
}
