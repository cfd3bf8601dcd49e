// Generated from protocol_mapping.xml

namespace proto.new_message
{
	partial class s2c_fleet_trade_info_response : ProtoBuf.IExtensible
    {
		/// <summary>
		/// Explicit protobuf-net IExtensible member; returning null gives the message no extension
		/// store, so on deserialize it keeps no fields it does not know, and createIfMissing has no
		/// effect.
		/// </summary>
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return null;
		}
	}

	//c2s_fleet_trade_reward_request
    partial class c2s_fleet_trade_reward_request : ProtoBuf.IExtensible
    {
		/// <summary>
		/// Likewise returns null, so the fleet trade reward request keeps no extension data.
		/// </summary>
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return null;
		}
	}

	//s2c_fleet_trade_reward_response
    partial class s2c_fleet_trade_reward_response : ProtoBuf.IExtensible
    {
		/// <summary>
		/// Returns null; unknown fields in a fleet trade reward response are not kept.
		/// </summary>
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return null;
		}
	}

	//c2s_practice_army_reward_request
    partial class c2s_practice_army_reward_request : ProtoBuf.IExtensible
    {
		/// <summary>
		/// No extension store for this reward request either.
		/// </summary>
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return null;
		}
	}

	//s2c_practice_army_reward_response
    partial class s2c_practice_army_reward_response : ProtoBuf.IExtensible
    {
		/// <summary>
		/// Null again, so extra fields in this reward response are not retained.
		/// </summary>
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return null;
		}
	}

	//联盟事件请求
	//c2s_ally_event_info_request
    partial class c2s_ally_event_info_request : ProtoBuf.IExtensible
    {
		/// <summary>
		/// The alliance event request keeps no extension data.
		/// </summary>
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return null;
		}
	}

	//s2c_ally_event_info_response
    partial class s2c_ally_event_info_response : ProtoBuf.IExtensible
    {
		/// <summary>
		/// Null, so unknown fields in the event info response are not kept.
		/// </summary>
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return null;
		}
	}

	//c2s_ally_event_reward_request
    partial class c2s_ally_event_reward_request : ProtoBuf.IExtensible
    {
		/// <summary>
		/// Also null; createIfMissing is ignored for this request.
		/// </summary>
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return null;
		}
	}

	//s2c_ally_event_reward_response
    partial class s2c_ally_event_reward_response : ProtoBuf.IExtensible
    {
		/// <summary>
		/// No extension object for the event reward response.
		/// </summary>
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return null;
		}
	}

	//主公的炼金屋信息
	partial class player_casino_info : ProtoBuf.IExtensible
    {
		/// <summary>
		/// Null, so the casino info message holds only the fields it declares.
		/// </summary>
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return null;
		}
	}

	partial class LottoryHistoryData : ProtoBuf.IExtensible
    {
		/// <summary>
		/// Each history entry keeps no extension data.
		/// </summary>
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return null;
		}
	}

	partial class ManyLottoryHistoryData : ProtoBuf.IExtensible
    {
		/// <summary>
		/// Returns null, so the batch of history entries keeps no extension data either.
		/// </summary>
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return null;
		}
	}

	//查看炼金屋的信息
	partial class c2s_get_casino_info_request : ProtoBuf.IExtensible
    {
		/// <summary>
		/// The casino info request keeps no extension data.
		/// </summary>
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return null;
		}
	}

	partial class s2c_get_casino_info_response : ProtoBuf.IExtensible
    {
		/// <summary>
		/// Null; unknown fields in the casino info response are not kept.
		/// </summary>
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return null;
		}
	}

	//c2s_refresh_casino_pass
	partial class c2s_refresh_casino_pass_request : ProtoBuf.IExtensible
    {
		/// <summary>
		/// No extension store for the refresh request.
		/// </summary>
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return null;
		}
	}

	partial class s2c_refresh_casino_pass_response : ProtoBuf.IExtensible
    {
		/// <summary>
		/// Returns null for the refresh response as well.
		/// </summary>
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return null;
		}
	}

	//盲盒抽奖
	partial class c2s_casino_lottory_request : ProtoBuf.IExtensible
    {
		/// <summary>
		/// The lottery request keeps no extension data.
		/// </summary>
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return null;
		}
	}

	partial class s2c_casino_lottory_response : ProtoBuf.IExtensible
    {
		/// <summary>
		/// Null, so unknown fields in the lottery response are not kept.
		/// </summary>
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return null;
		}
	}

	//得到炼金屋的历史记录
	partial class c2s_get_lottory_history_request : ProtoBuf.IExtensible
    {
		/// <summary>
		/// The history request has no extension store.
		/// </summary>
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return null;
		}
	}

	partial class s2c_get_lottory_history_response : ProtoBuf.IExtensible
    {
		/// <summary>
		/// Null, so the history response keeps only the fields it declares.
		/// </summary>
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return null;
		}
	}

}
