/*
 * Adds a ToJson extension that copies item_type, item_id, item_num and reserve into a JSON object,
 * with no keys for a null request.
 */
using System;

namespace proto.new_message
{
	public static class c2s_item_composite_requestExtend
	{
		public static string ToJson(this proto.new_message.c2s_item_composite_request obj)
		{
			LitJson.JsonData jsonData = new LitJson.JsonData();
			if (obj != null)
			{
				jsonData["item_type"] = obj.item_type;
				jsonData["item_id"] = obj.item_id;
				jsonData["item_num"] = obj.item_num;
				jsonData["reserve"] = obj.reserve;
			}
			return jsonData.ToJson();
		}
	}
}
