using System;

namespace proto.new_message
{
	//获取指定类型道具
	//协议通道：Request_GetPlayerItem
	[global::ProtoBuf.ProtoContract(Name=@"c2s_getplayeritem_request")]
	public class c2s_getplayeritem_request
	{
		/// <summary>
		///@1:贴图卡 2:添兵令 3:资源卡 4:城堡增益卡 5:扫荡卡 6:资源 7:举报物品 8:贡物 9:急报令 10:活动代币 11:宝石 12攻略点数 13 通用(直接数量2配置表Pl_ItemType)
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, Name=@"type")]
		public UInt32 type { get; set; }
	}

	/// <summary>
	/// type is UInt32, and is written as an unsigned number.
	/// </summary>
	public static class c2s_getplayeritem_requestExtend
	{
		public static string ToJson(this proto.new_message.c2s_getplayeritem_request obj)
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
