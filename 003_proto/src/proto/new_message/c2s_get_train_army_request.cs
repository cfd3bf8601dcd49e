using System;

namespace proto.new_message
{
	//拉取培训队列
	//序列通道：Request_GetTrainArmy
	public class c2s_get_train_army_request
	{
		/// <summary>
		/// 城堡id
		/// </summary>
		public Int64 city_id { get; set; }

		/// <summary>
		/// 英雄类型1-4
		/// </summary>
		public Int32 title_id { get; set; }
	}

	/// <summary>
	/// title_id is documented as 1 to 4, but the value is sent unchecked.
	/// </summary>
	public static class c2s_get_train_army_requestExtend
	{
		public static string ToJson(this proto.new_message.c2s_get_train_army_request obj)
		{
			LitJson.JsonData jsonData = new LitJson.JsonData();
			if (obj != null)
			{
				jsonData["city_id"] = obj.city_id;
				jsonData["title_id"] = obj.title_id;
			}
			return jsonData.ToJson();
		}
	}
}
