/*
 * Declares a request holding only heroid and a ToJson extension that writes that Int64 under the
 * same key.
 */
using System;

namespace proto.new_message
{
	//请求获取武将属性
	//序列通道：Request_GetHeroProperty
	[global::ProtoBuf.ProtoContract(Name=@"c2s_hero_property_request")]
	public class c2s_hero_property_request
	{
		/// <summary>
		/// Tag 1 identifies this field in the protobuf encoding, so it must stay the same on both
		/// ends.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, Name=@"heroid")]
		public Int64 heroid { get; set; }
	}

	public static class c2s_hero_property_requestExtend
	{
		public static string ToJson(this proto.new_message.c2s_hero_property_request obj)
		{
			LitJson.JsonData jsonData = new LitJson.JsonData();
			if (obj != null)
			{
				jsonData["heroid"] = obj.heroid;
			}
			return jsonData.ToJson();
		}
	}
}
