/*
 * Adds a ToJson extension that writes item_type, item_id, item_num and reserve unchanged, and
 * leaves the object empty for a null request.
 */
using System;

namespace proto.new_message
{
	public static class c2s_item_decompose_requestExtend
	{
		public static string ToJson(this proto.new_message.c2s_item_decompose_request obj)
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
