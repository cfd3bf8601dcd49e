/*
 * Declares a request that identifies a city and a position index, and a ToJson extension that
 * writes both under their protobuf names.
 */
using System;

namespace proto.new_message
{
	//请求受伤将领数据
	//序列通道：Request_GetHospitalData
	[global::ProtoBuf.ProtoContract(Name=@"c2s_get_hospital_data_request")]
	public class c2s_get_hospital_data_request
	{
		/// <summary>
		/// 城堡id
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, Name=@"city_id")]
		public long city_id { get; set; }

		/// <summary>
		/// 位置编号
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, Name=@"pos_index")]
		public Int32 pos_index { get; set; }
	}

	public static class c2s_get_hospital_data_requestExtend
	{
		public static string ToJson(this proto.new_message.c2s_get_hospital_data_request obj)
		{
			LitJson.JsonData jsonData = new LitJson.JsonData();
			// A null request yields an empty object.
			if (obj != null)
			{
				// city_id is a long and pos_index an Int32, and both are stored as JSON numbers.
				jsonData["city_id"] = obj.city_id;
				jsonData["pos_index"] = obj.pos_index;
			}
			return jsonData.ToJson();
		}
	}
}
