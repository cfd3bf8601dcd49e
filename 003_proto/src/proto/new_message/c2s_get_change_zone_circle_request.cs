using System;

namespace proto.new_message
{
	/// <summary>
	/// Both ids are written unchanged. A null request leaves the JsonData empty.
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
