/*
 * Adds a ToJson extension that writes kingdom_id into a JSON object and leaves it empty for a null
 * request.
 */
using System;

namespace proto.new_message
{
	public static class c2s_get_one_kindom_info_requestExtend
	{
		public static string ToJson(this proto.new_message.c2s_get_one_kindom_info_request obj)
		{
			LitJson.JsonData jsonData = new LitJson.JsonData();
			if (obj != null)
			{
				jsonData["kingdom_id"] = obj.kingdom_id;
			}
			return jsonData.ToJson();
		}
	}
}
