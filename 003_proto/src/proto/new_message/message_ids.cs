using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace proto.new_message
{
	/// <summary>
	/// Message ids some activity requests are sent under; each value is the same number as in message_id.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name=@"MSG", EnumPassthru = true)]
	public enum MSG
	{
		[global::ProtoBuf.ProtoEnum(Name=@"MSG_C2S_LEAGUE_DO_FIGHT_HELP_REQUST", Value=2567)]
		MSG_C2S_LEAGUE_DO_FIGHT_HELP_REQUST = 2567,

		[global::ProtoBuf.ProtoEnum(Name=@"MSG_C2S_GET_FOUND_INFO_REQUST", Value=4761)]
		MSG_C2S_GET_FOUND_INFO_REQUST = 4761,

		[global::ProtoBuf.ProtoEnum(Name=@"MSG_C2S_GET_MONTH_CARD_REWARD_REQUEST", Value=4767)]
		MSG_C2S_GET_MONTH_CARD_REWARD_REQUEST = 4767,

		[global::ProtoBuf.ProtoEnum(Name=@"MSG_C2S_GET_DAILY_PREFER_INFO_REQUSET", Value=4769)]
		MSG_C2S_GET_DAILY_PREFER_INFO_REQUSET = 4769,

		[global::ProtoBuf.ProtoEnum(Name=@"MSG_C2S_GET_FREE_PERFER_REWARD_REQUSET", Value=4771)]
		MSG_C2S_GET_FREE_PERFER_REWARD_REQUSET = 4771,

		[global::ProtoBuf.ProtoEnum(Name=@"MSG_C2S_GET_ACT_DETAIL_REQUEST", Value=4773)]
		MSG_C2S_GET_ACT_DETAIL_REQUEST = 4773,

		[global::ProtoBuf.ProtoEnum(Name=@"MSG_C2S_GET_WONDFUL_REWARD_REQUEST", Value=4775)]
		MSG_C2S_GET_WONDFUL_REWARD_REQUEST = 4775,

		[global::ProtoBuf.ProtoEnum(Name=@"MSG_C2S_GET_WONDFUL_REQUEST", Value=4777)]
		MSG_C2S_GET_WONDFUL_REQUEST = 4777,
	}

	/// <summary>
	/// Message ids the system, seven-day and gift-purchase requests are sent under; each value is the same number as in message_id.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name=@"ID", EnumPassthru = true)]
	public enum ID
	{
		[global::ProtoBuf.ProtoEnum(Name=@"id_c2s_set_target_system_request", Value=4301)]
		id_c2s_set_target_system_request = 4301,

		[global::ProtoBuf.ProtoEnum(Name=@"id_c2s_reform_system_request", Value=4303)]
		id_c2s_reform_system_request = 4303,

		[global::ProtoBuf.ProtoEnum(Name=@"id_c2s_develop_system_request", Value=4305)]
		id_c2s_develop_system_request = 4305,

		[global::ProtoBuf.ProtoEnum(Name=@"id_c2s_system_info_request", Value=4307)]
		id_c2s_system_info_request = 4307,

		[global::ProtoBuf.ProtoEnum(Name=@"id_c2s_seven_days_goal_info_request", Value=4711)]
		id_c2s_seven_days_goal_info_request = 4711,

		[global::ProtoBuf.ProtoEnum(Name=@"id_c2s_seven_days_goal_get_request", Value=4713)]
		id_c2s_seven_days_goal_get_request = 4713,

		[global::ProtoBuf.ProtoEnum(Name=@"id_c2s_pay_for_present_request", Value=4405)]
		id_c2s_pay_for_present_request = 4405,
	}

	/// <summary>
	/// Message id the material make request is sent under; the value is the same number as in message_id.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name=@"CODE", EnumPassthru = true)]
	public enum CODE
	{
		[global::ProtoBuf.ProtoEnum(Name=@"_CODE_MATERIAL_MAKE_REQ", Value=2690)]
		_CODE_MATERIAL_MAKE_REQ = 2690,
	}
}
