using System;

namespace proto.new_message
{
	//拉取轮盘基本信息
	//序列通道：Request_GetCasinoInfo
	public class c2s_get_casino_info_request
	{
		/// <summary>
		/// 是否反转
		/// </summary>
		public Int32 reverse { get; set; }
	}

	/// <summary>
	/// Writes reverse as a plain Int32. A null request yields the JSON of an empty JsonData.
	/// </summary>
	public static class c2s_get_casino_info_requestExtend
	{
		public static string ToJson(this proto.new_message.c2s_get_casino_info_request obj)
		{
			LitJson.JsonData jsonData = new LitJson.JsonData();
			if (obj != null)
			{
				jsonData["reverse"] = obj.reverse;
			}
			return jsonData.ToJson();
		}
	}
}
