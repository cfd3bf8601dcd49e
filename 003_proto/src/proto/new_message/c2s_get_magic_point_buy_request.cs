using System;

namespace proto.new_message
{
	//领取积分
	//序列通道：Request_GetMagicPointBuy
	public class c2s_get_magic_point_buy_request
	{
		/// <summary>
		/// 区域id
		/// </summary>
		public Int64 zone_id { get; set; }

		/// <summary>
		/// 物品ID
		/// </summary>
		public Int64 item_id { get; set; }

		/// <summary>
		/// 物品数量
		/// </summary>
		public Int64 item_count { get; set; }
	}

	/// <summary>
	/// Writes all three Int64 fields unchecked, so item_count may be zero or negative.
	/// </summary>
	public static class c2s_get_magic_point_buy_requestExtend
	{
		public static string ToJson(this proto.new_message.c2s_get_magic_point_buy_request obj)
		{
			LitJson.JsonData jsonData = new LitJson.JsonData();
			if (obj != null)
			{
				jsonData["zone_id"] = obj.zone_id;
				jsonData["item_id"] = obj.item_id;
				jsonData["item_count"] = obj.item_count;
			}
			return jsonData.ToJson();
		}
	}
}
