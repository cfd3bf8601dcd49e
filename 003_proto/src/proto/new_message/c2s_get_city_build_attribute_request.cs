/*
 * Declares a request naming a city, a building and two Int32 attribute lists, and a ToJson
 * extension that emits the ids as numbers and each list as a JSON array. The two lists are built
 * the same way, one after the other, and are attached under keys that match their protobuf names.
 */
using System;
using System.Collections.Generic;

namespace proto.new_message
{
	//获取城堡区域所有建筑属性影响
	//序列通道：Request_GetCityBuildAttribute
	//注意 ：拉取到达一定得等级城堡时，此协议无返回，等级 ：城堡繁荣度达到黄金
	[global::ProtoBuf.ProtoContract(Name=@"c2s_get_city_build_attribute_request")]
	public class c2s_get_city_build_attribute_request
	{
		/// <summary>
		/// 城堡id 非CoordId
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, Name=@"city_id")]
		public Int64 city_id { get; set; }

		/// <summary>
		/// 此建筑Id
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, Name=@"build_id")]
		public Int64 build_id { get; set; }

		/// <summary>
		/// 单建筑属性影响列表
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, Name=@"attr_single")]
		public List<Int32> attr_single { get; set; } = new List<Int32>();

		/// <summary>
		/// 所有建筑属性影响列表
		/// </summary>
		[global::ProtoBuf.ProtoMember(4, Name=@"attr_total")]
		public List<Int32> attr_total { get; set; } = new List<Int32>();
	}

	public static class c2s_get_city_build_attribute_requestExtend
	{
		public static string ToJson(this proto.new_message.c2s_get_city_build_attribute_request obj)
		{
			LitJson.JsonData jsonData = new LitJson.JsonData();
			if (obj != null)
			{
				jsonData["city_id"] = obj.city_id;
				jsonData["build_id"] = obj.build_id;
				LitJson.JsonData attr_singleList = new LitJson.JsonData();
				// SetJsonType(Array) makes an empty attr_single come out as an empty array, not an
				// untyped node.
				attr_singleList.SetJsonType(LitJson.JsonType.Array);
				// Each element is wrapped in its own JsonData. The property initializer supplies
				// an empty list, so this loop, and the one for attr_total, fails only if a caller
				// assigned null.
				foreach (var v in obj.attr_single)
				{
					attr_singleList.Add(new LitJson.JsonData(v));
				}
				jsonData["attr_single"] = attr_singleList;
				LitJson.JsonData attr_totalList = new LitJson.JsonData();
				attr_totalList.SetJsonType(LitJson.JsonType.Array);
				foreach (var v in obj.attr_total)
				{
					attr_totalList.Add(new LitJson.JsonData(v));
				}
				jsonData["attr_total"] = attr_totalList;
			}
			return jsonData.ToJson();
		}
	}
}
