using System;

namespace proto.new_message
{
	/// <summary>
	/// Each id keeps its type in the JSON.
	/// </summary>
	public static class c2s_league_apply_add_requestExtend
	{
		public static string ToJson(this proto.new_message.c2s_league_apply_add_request obj)
		{
			LitJson.JsonData jsonData = new LitJson.JsonData();
			if (obj != null)
			{
				jsonData["apply_league_id"] = obj.apply_league_id;
				jsonData["apply_user_id"] = obj.apply_user_id;
			}
			return jsonData.ToJson();
		}
	}
}
