using System;

namespace proto.new_message
{
	//请求改变联盟自动招募入盟条件
	//序列通道：Request_ChangeAutoRecuitCondtion
	//注意 说明：
	// need_power最小值：20000
	// need_level最小值：10
	public class c2s_league_change_auto_recuit_condtion_request
	{
		/// <summary>
		/// 通过等级
		/// </summary>
		public Int32 need_level { get; set; }

		/// <summary>
		/// 拒绝战力
		/// </summary>
		public Int32 need_power { get; set; }
	}

	/// <summary>
	/// The minimums in the class note are not checked here, so values below them are still sent.
	/// </summary>
	public static class c2s_league_change_auto_recuit_condtion_requestExtend
	{
		public static string ToJson(this proto.new_message.c2s_league_change_auto_recuit_condtion_request obj)
		{
			LitJson.JsonData jsonData = new LitJson.JsonData();
			if (obj != null)
			{
				jsonData["need_level"] = obj.need_level;
				jsonData["need_power"] = obj.need_power;
			}
			return jsonData.ToJson();
		}
	}
}
