using System;

namespace proto.new_message
{
	//物品拆解（分解）
	//序列通道：Request_ItemDecompose
	public class c2s_item_decompose_request
	{
		//需要分解的物品类型 0-物品合成 1-直接数量 2-直接加奖励 3-兑换
		public Int32 item_type { get; set; }

		//需要合成的物品ID
		public Int64 item_id { get; set; }

		//需要合成的物品数量
		public Int64 item_num { get; set; }

		//保留字段
		public Int32 reserve { get; set; }
	}

	/// <summary>
	/// Same keys and order as the composite request. Only the channel differs.
	/// </summary>
	public static class c2s_item_decompose_requestExtend
	{
		public static string ToJson(this proto.new_message.c2s_item_decompose_request obj)
		{
			LitJson.JsonData jsonData = new LitJson.JsonData();
			if (obj != null)
			{
				jsonData["item_type"] = obj.item_type;
				jsonData["item_id"] = obj.item_id;
				jsonData["item_num"] = obj.item_num;
				jsonData["reserve"] = obj.reserve;
			}
			return jsonData.ToJson();
		}
	}
}
