using System;

namespace proto.new_message
{
	//拉取发现探险奖励
	//序列通道：Requet_GetFoundReward
	//注意 Levle表示已达到等级
	public class c2s_get_found_reward_request
	{
		/// <summary>
		/// 可领取的等级
		/// </summary>
		public Int32 get_level { get; set; }
	}

	/// <summary>
	/// Writes get_level unchecked. A null request yields the JSON of an empty JsonData.
	/// </summary>
	public static class c2s_get_found_reward_requestExtend
	{
		public static string ToJson(this proto.new_message.c2s_get_found_reward_request obj)
		{
			LitJson.JsonData jsonData = new LitJson.JsonData();
			if (obj != null)
			{
				jsonData["get_level"] = obj.get_level;
			}
			return jsonData.ToJson();
		}
	}
}
