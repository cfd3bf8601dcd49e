/*
 * Adds a ToJson extension that writes reserver into a JSON object, or writes nothing for a null
 * request.
 */
using System;

namespace proto.new_message
{
	public static class c2s_get_lottory_history_requestExtend
	{
		public static string ToJson(this proto.new_message.c2s_get_lottory_history_request obj)
		{
			LitJson.JsonData jsonData = new LitJson.JsonData();
			if (obj != null)
			{
				jsonData["reserver"] = obj.reserver;
			}
			return jsonData.ToJson();
		}
	}
}
