/*
 * Declares a protobuf request with one Int64 field, heroid, and a ToJson extension that writes it
 * under that key.
 */
using System;

namespace proto.new_message
{
	//获取武将装备项
	//序列通道：Request_GetHeroEquip
	[global::ProtoBuf.ProtoContract(Name=@"c2s_get_hero_equip_request")]
	public class c2s_get_hero_equip_request
	{
		/// <summary>
		/// 武将id
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, Name=@"heroid")]
		public Int64 heroid { get; set; }
	}

	public static class c2s_get_hero_equip_requestExtend
	{
		public static string ToJson(this proto.new_message.c2s_get_hero_equip_request obj)
		{
			LitJson.JsonData jsonData = new LitJson.JsonData();
			// A null request returns the output of an empty JsonData.
			if (obj != null)
			{
				jsonData["heroid"] = obj.heroid;
			}
			return jsonData.ToJson();
		}
	}
}
