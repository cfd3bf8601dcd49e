using System;

namespace proto.new_message
{
	//三望头联帮围圈子切换
	//序列通道：Request_GetChangeZoneCircle
	public class c2s_get_change_zone_circle_request
	{
		/// <summary>
		/// Zone
		/// </summary>
		public Int64 zone_id { get; set; }

		/// <summary>
		/// 圈子堆叠类型
		/// </summary>
		public Int64 circle_id { get; set; }
	}

	/// <summary>
	/// Both ids are Int64 and are written unchanged. A null request leaves the JsonData empty.
	/// </summary>
	public static class c2s_get_change_zone_circle_requestExtend
	{
		public static string ToJson(this proto.new_message.c2s_get_change_zone_circle_request obj)
		{
			LitJson.JsonData jsonData = new LitJson.JsonData();
			if (obj != null)
			{
				jsonData["zone_id"] = obj.zone_id;
				jsonData["circle_id"] = obj.circle_id;
			}
			return jsonData.ToJson();
		}
	}
}
