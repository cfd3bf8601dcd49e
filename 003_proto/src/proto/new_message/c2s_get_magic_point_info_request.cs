/*
 * Adds a ToJson extension that writes area_id into a JSON object and skips it for a null request.
 */
using System;

namespace proto.new_message
{
	public static class c2s_get_magic_point_info_requestExtend
	{
		public static string ToJson(this proto.new_message.c2s_get_magic_point_info_request obj)
		{
			LitJson.JsonData jsonData = new LitJson.JsonData();
			if (obj != null)
			{
				jsonData["area_id"] = obj.area_id;
			}
			return jsonData.ToJson();
		}
	}
}
