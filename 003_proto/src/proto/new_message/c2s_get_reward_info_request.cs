/*
 * Declares a four-field protobuf request naming a user, a city, a reward_ptr and a config_id, and
 * a ToJson extension that writes all four under their protobuf names.
 */
using System;

namespace proto.new_message
{
	//拉取建筑奖励信息
	//序列通道：Request_GetRewardInfo
	[global::ProtoBuf.ProtoContract(Name=@"c2s_get_reward_info_request")]
	public class c2s_get_reward_info_request
	{
		[global::ProtoBuf.ProtoMember(1, Name=@"user_id")]
		public double user_id { get; set; }

		[global::ProtoBuf.ProtoMember(2, Name=@"city_id")]
		public long city_id { get; set; }

		/// <summary>
		/// 配置类型ID：1、炼金塔 2、魔力池 3、星辰磨坊
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, Name=@"reward_ptr")]
		public Int32 reward_ptr { get; set; }

		[global::ProtoBuf.ProtoMember(4, Name=@"config_id")]
		public Int32 config_id { get; set; }
	}

	public static class c2s_get_reward_info_requestExtend
	{
		public static string ToJson(this proto.new_message.c2s_get_reward_info_request obj)
		{
			LitJson.JsonData jsonData = new LitJson.JsonData();
			if (obj != null)
			{
				// user_id is declared as a double, so it goes through JsonData's double
				// conversion, unlike the integer fields written after it.
				jsonData["user_id"] = obj.user_id;
				jsonData["city_id"] = obj.city_id;
				jsonData["reward_ptr"] = obj.reward_ptr;
				jsonData["config_id"] = obj.config_id;
			}
			return jsonData.ToJson();
		}
	}
}
