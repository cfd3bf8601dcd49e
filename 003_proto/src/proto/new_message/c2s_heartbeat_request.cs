/*
 * Declares a request carrying a UInt64 local_time and a String extend, and a ToJson extension that
 * copies both under their protobuf names.
 */
using System;

namespace proto.new_message
{
	//心跳协议请求
	//序列通道：Request_Heartbeat
	//注意 RANGE[145~165]由服务器定制
	[global::ProtoBuf.ProtoContract(Name=@"c2s_heartbeat_request")]
	public class c2s_heartbeat_request
	{
		/// <summary>
		/// 客户端本地
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, Name=@"local_time")]
		public UInt64 local_time { get; set; }

		/// <summary>
		/// 保留
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, Name=@"extend")]
		public String extend { get; set; }
	}

	public static class c2s_heartbeat_requestExtend
	{
		public static string ToJson(this proto.new_message.c2s_heartbeat_request obj)
		{
			LitJson.JsonData jsonData = new LitJson.JsonData();
			if (obj != null)
			{
				// local_time is copied as it is, with no clock or range handling applied.
				jsonData["local_time"] = obj.local_time;
				jsonData["extend"] = obj.extend;
			}
			return jsonData.ToJson();
		}
	}
}
