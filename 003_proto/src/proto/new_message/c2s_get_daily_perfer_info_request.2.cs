namespace proto.new_message
{
	//获取每日福利
	//序列通道：Request_GetDailyPerferInfo
	public class c2s_get_daily_perfer_info_request
	{
	}

	/// <summary>
	/// The message has no fields, so the body is always the JSON of an empty JsonData.
	/// </summary>
	public static class c2s_get_daily_perfer_info_requestExtend
	{
		public static string ToJson(this proto.new_message.c2s_get_daily_perfer_info_request obj)
		{
			LitJson.JsonData jsonData = new LitJson.JsonData();
			return jsonData.ToJson();
		}
	}
}
