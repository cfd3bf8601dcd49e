/*
 * Declares a request that pairs a hero id with an Int64 hero_skillID, and a ToJson extension that
 * writes both ids under their protobuf names.
 */
using System;

namespace proto.new_message
{
	//武将加潜力点
	//序列通道：Chanel_HeroAddSkillPoint
	[global::ProtoBuf.ProtoContract(Name=@"c2s_hero_add_skillpoint_request")]
	public class c2s_hero_add_skillpoint_request
	{
		/// <summary>
		/// 武将id
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, Name=@"heroid")]
		public Int64 heroid { get; set; }

		/// <summary>
		/// 武将被加的属性，对应的技能id--PlAbility_convert, 加1点
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, Name=@"hero_skillID")]
		public Int64 hero_skillID { get; set; }
	}

	public static class c2s_hero_add_skillpoint_requestExtend
	{
		public static string ToJson(this proto.new_message.c2s_hero_add_skillpoint_request obj)
		{
			LitJson.JsonData jsonData = new LitJson.JsonData();
			if (obj != null)
			{
				// Both values are Int64 and are stored unchanged, and a null request adds neither
				// key.
				jsonData["heroid"] = obj.heroid;
				jsonData["hero_skillID"] = obj.hero_skillID;
			}
			return jsonData.ToJson();
		}
	}
}
