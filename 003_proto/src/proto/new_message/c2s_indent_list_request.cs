/*
 * Declares a request holding one Int64 city_id and a ToJson extension that writes it under the
 * same key.
 */
using System;

namespace proto.new_message
{
	//请求商品订单
	//序列通道：Request_indent_list
	[global::ProtoBuf.ProtoContract(Name=@"c2s_indent_list_request")]
	public class c2s_indent_list_request
	{
		/// <summary>
		/// 城堡Id
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, Name=@"city_id")]
		public Int64 city_id { get; set; }
	}

	public static class c2s_indent_list_requestExtend
	{
		public static string ToJson(this proto.new_message.c2s_indent_list_request obj)
		{
			LitJson.JsonData jsonData = new LitJson.JsonData();
			// A null request returns the output of an empty JsonData.
			if (obj != null)
			{
				jsonData["city_id"] = obj.city_id;
			}
			return jsonData.ToJson();
		}
	}
}
