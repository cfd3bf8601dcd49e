/*
 * Declares a request with one string field, reverce, and a ToJson extension that copies it under
 * that key.
 */
using System;

namespace proto.new_message
{
	//拉取武将列表请求
	//序列通道：Requset_GetHero
	//注意 如果是反转，这会把所有的武将技能书和等级反转
	[global::ProtoBuf.ProtoContract(Name=@"c2s_get_hero_request")]
	public class c2s_get_hero_request
	{
		/// <summary>
		/// 是否反转
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, Name=@"reverce")]
		public string reverce { get; set; }
	}

	public static class c2s_get_hero_requestExtend
	{
		public static string ToJson(this proto.new_message.c2s_get_hero_request obj)
		{
			LitJson.JsonData jsonData = new LitJson.JsonData();
			if (obj != null)
			{
				// reverce is a string, so unlike the Int32 fields in other requests it is written
				// as JSON text.
				jsonData["reverce"] = obj.reverce;
			}
			return jsonData.ToJson();
		}
	}
}
