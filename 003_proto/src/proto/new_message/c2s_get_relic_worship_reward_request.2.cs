using System;

namespace proto.new_message
{
	//膜拜奖励领取
	//序列通道：Request_GetCityRelicReward
	public class c2s_get_relic_worship_reward_request
	{
		/// <summary>
		/// 圣地城堡Id
		/// </summary>
		public Int64 city_id { get; set; }

		/// <summary>
		/// 领取的奖励类型
		/// </summary>
		public Int32 reward_type { get; set; }
	}

	/// <summary>
	/// Writes city_id, then reward_type. A null request yields the JSON of an empty JsonData.
	/// </summary>
	public static class c2s_get_relic_worship_reward_requestExtend
	{
		public static string ToJson(this proto.new_message.c2s_get_relic_worship_reward_request obj)
		{
			LitJson.JsonData jsonData = new LitJson.JsonData();
			if (obj != null)
			{
				jsonData["city_id"] = obj.city_id;
				jsonData["reward_type"] = obj.reward_type;
			}
			return jsonData.ToJson();
		}
	}
}
