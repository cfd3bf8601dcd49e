/*
 * Adds a ToJson extension that writes type into a JSON object, which stays empty for a null
 * request.
 */
using System;

namespace proto.new_message
{
	public static class c2s_get_wondful_requestExtend
	{
		public static string ToJson(this proto.new_message.c2s_get_wondful_request obj)
		{
			LitJson.JsonData jsonData = new LitJson.JsonData();
			if (obj != null)
			{
				jsonData["type"] = obj.type;
			}
			return jsonData.ToJson();
		}
	}
}
