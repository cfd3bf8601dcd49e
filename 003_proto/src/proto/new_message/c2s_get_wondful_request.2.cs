using System;

namespace proto.new_message
{
	//拉取奇遇信息(用于红点检查)
	//序列通道：Request_GetWondful
	public class c2s_get_wondful_request
	{
		/// <summary>
		/// 1感叹号2圈奇遇3我的奇遇请求4镜像奇遇
		/// </summary>
		public Int32 type { get; set; }
	}

	/// <summary>
	/// type selects one of the four query kinds listed on the property. It is sent unchecked.
	/// </summary>
	public static class c2s_get_wondful_requestExtend
	{
		public static string ToJson(this proto.new_message.c2s_get_wondful_request obj)
		{
			LitJson.JsonData jsonData = new LitJson.JsonData();
			if (obj != null)
			{
				jsonData["type"] = obj.type;
			}
			return jsonData.ToJson();
		}
	}
}
