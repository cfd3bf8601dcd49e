using System;

namespace proto.new_message
{
	//拉取关卡任务奖励
	//序列通道：Request_GetChapterReward
	public class c2s_get_chapter_reward_request
	{
		/// <summary>
		/// 任务奖励类型
		/// </summary>
		public Int32 opt_type { get; set; }

		/// <summary>
		/// 任务序号id
		/// </summary>
		public Int64 task_id { get; set; }
	}

	/// <summary>
	/// Writes opt_type before task_id. A null request produces the JSON of an empty JsonData.
	/// </summary>
	public static class c2s_get_chapter_reward_requestExtend
	{
		public static string ToJson(this proto.new_message.c2s_get_chapter_reward_request obj)
		{
			LitJson.JsonData jsonData = new LitJson.JsonData();
			if (obj != null)
			{
				jsonData["opt_type"] = obj.opt_type;
				jsonData["task_id"] = obj.task_id;
			}
			return jsonData.ToJson();
		}
	}
}
