/*
 * Declares a protobuf request with a single Int64 field and a ToJson extension that writes that id
 * under city_id.
 */
using System;

namespace proto.new_message
{
	//拉取膜拜信息
	//序列通道：Request_GetCityRelicInfo
	[global::ProtoBuf.ProtoContract(Name=@"c2s_get_city_relic_info_request")]
	public class c2s_get_city_relic_info_request
	{
		/// <summary>
		/// 圣城城堡id
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, Name=@"city_id")]
		public Int64 city_id { get; set; }
	}

	public static class c2s_get_city_relic_info_requestExtend
	{
		public static string ToJson(this proto.new_message.c2s_get_city_relic_info_request obj)
		{
			LitJson.JsonData jsonData = new LitJson.JsonData();
			// Because of the null check, a null request yields an empty object instead of an
			// exception.
			if (obj != null)
			{
				jsonData["city_id"] = obj.city_id;
			}
			return jsonData.ToJson();
		}
	}
}
