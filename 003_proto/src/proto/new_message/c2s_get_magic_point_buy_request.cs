using System;

namespace proto.new_message
{
	/// <summary>
	/// Writes all three fields unchecked, so item_count may be zero.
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
