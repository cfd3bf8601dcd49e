using System;

namespace proto.new_message
{
	//领取星辰磨坊资源
	//序列通道：Request_GetMillReward
	public class c2s_get_mill_reward_request
	{
		/// <summary>
		/// 城堡id
		/// </summary>
		public long city_id { get; set; }

		/// <summary>
		/// 1:全部领取 2:收取沙金 3:收取龙鳞
		/// </summary>
		public Int32 type { get; set; }
	}

	/// <summary>
	/// The type value is sent unchecked. Only 1 to 3 are listed on the property.
	/// </summary>
	public static class c2s_get_mill_reward_requestExtend
	{
		public static string ToJson(this proto.new_message.c2s_get_mill_reward_request obj)
		{
			LitJson.JsonData jsonData = new LitJson.JsonData();
			if (obj != null)
			{
				jsonData["city_id"] = obj.city_id;
				jsonData["type"] = obj.type;
			}
			return jsonData.ToJson();
		}
	}
}
