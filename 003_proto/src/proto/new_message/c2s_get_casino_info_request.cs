using System;

namespace proto.new_message
{
	/// <summary>
	/// Writes reverse. A null request yields the JSON of an empty JsonData.
	/// </summary>
	public static class c2s_get_casino_info_requestExtend
	{
		public static string ToJson(this proto.new_message.c2s_get_casino_info_request obj)
		{
			LitJson.JsonData jsonData = new LitJson.JsonData();
			if (obj != null)
			{
				jsonData["reverse"] = obj.reverse;
			}
			return jsonData.ToJson();
		}
	}
}
