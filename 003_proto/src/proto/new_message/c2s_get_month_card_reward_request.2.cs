namespace proto.new_message
{
	//获取月卡奖励
	//序列通道：Request_GetMonthCardReward
	public class c2s_get_month_card_reward_request
	{
		/// <summary>
		/// 月卡配置id
		/// </summary>
		public long card_id { get; set; }
	}

	/// <summary>
	/// Writes card_id alone. A null request yields the JSON of an empty JsonData.
	/// </summary>
	public static class c2s_get_month_card_reward_requestExtend
	{
		public static string ToJson(this proto.new_message.c2s_get_month_card_reward_request obj)
		{
			LitJson.JsonData jsonData = new LitJson.JsonData();
			if (obj != null)
			{
				jsonData["card_id"] = obj.card_id;
			}
			return jsonData.ToJson();
		}
	}
}
