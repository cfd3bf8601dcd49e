using System;

namespace proto.new_message
{
	//请求领取活跃度奖励
	//序列通道：Request_GetLivenessReward
	//注意 注意：仅拉取每日活跃度奖励
	// 注意：以可领取的活跃度为单位领取
	// 注意：限制12点每次领取半个小时时间
	public class c2s_get_liveness_reward_request
	{
		/// <summary>
		/// No range check is made here. The limits in the class note are enforced elsewhere, not by
		/// this field.
		/// </summary>
		public Int32 reward_type { get; set; }

		/// <summary>
		/// 奖励ID
		/// </summary>
		public Int64 reward_id { get; set; }
	}

	/// <summary>
	/// Writes reward_type, then reward_id. A null request yields the JSON of an empty JsonData.
	/// </summary>
	public static class c2s_get_liveness_reward_requestExtend
	{
		public static string ToJson(this proto.new_message.c2s_get_liveness_reward_request obj)
		{
			LitJson.JsonData jsonData = new LitJson.JsonData();
			if (obj != null)
			{
				jsonData["reward_type"] = obj.reward_type;
				jsonData["reward_id"] = obj.reward_id;
			}
			return jsonData.ToJson();
		}
	}
}
