/*
 * Declares a protobuf request carrying one Int64 city id and a ToJson extension that mirrors it as
 * city_id in JSON.
 */
using System;

namespace proto.new_message
{
	//膜拜详情请求
	//序列通道：Request_GetCityRelicWorship
	[global::ProtoBuf.ProtoContract(Name=@"c2s_get_city_relic_worship_request")]
	public class c2s_get_city_relic_worship_request
	{
		/// <summary>
		/// 城堡Id(圣地城堡Id)
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, Name=@"city_id")]
		public Int64 city_id { get; set; }
	}

	public static class c2s_get_city_relic_worship_requestExtend
	{
		public static string ToJson(this proto.new_message.c2s_get_city_relic_worship_request obj)
		{
			LitJson.JsonData jsonData = new LitJson.JsonData();
			if (obj != null)
			{
				// The JSON key is spelled the same as the ProtoMember name, so the two forms line
				// up.
				jsonData["city_id"] = obj.city_id;
			}
			return jsonData.ToJson();
		}
	}
}
