using System;

namespace proto.new_message
{
	//领取签到
	//序列通道：Request_GetSignReward
	public class c2s_get_sign_reward_request
	{
		/// <summary>
		/// 位置1-7 order 1-7
		/// </summary>
		public Int32 index { get; set; }

		/// <summary>
		/// 补签1本次签到
		/// </summary>
		public Int32 sign_opt { get; set; }
	}

	/// <summary>
	/// index is documented as 1 to 7, but the value is sent unchecked.
	/// </summary>
	public static class c2s_get_sign_reward_requestExtend
	{
		public static string ToJson(this proto.new_message.c2s_get_sign_reward_request obj)
		{
			LitJson.JsonData jsonData = new LitJson.JsonData();
			if (obj != null)
			{
				jsonData["index"] = obj.index;
				jsonData["sign_opt"] = obj.sign_opt;
			}
			return jsonData.ToJson();
		}
	}
}
