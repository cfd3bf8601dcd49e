namespace proto.new_message
{
	//拉取星辰磨坊占有信息
	//序列通道：Request_GetMillInfo
	public class c2s_get_mill_info_request
	{
		/// <summary>
		/// 城堡id
		/// </summary>
		public long city_id { get; set; }
	}

	/// <summary>
	/// Writes city_id alone. A null request yields the JSON of an empty JsonData.
	/// </summary>
	public static class c2s_get_mill_info_requestExtend
	{
		public static string ToJson(this proto.new_message.c2s_get_mill_info_request obj)
		{
			LitJson.JsonData jsonData = new LitJson.JsonData();
			if (obj != null)
			{
				jsonData["city_id"] = obj.city_id;
			}
			return jsonData.ToJson();
		}
	}
}
