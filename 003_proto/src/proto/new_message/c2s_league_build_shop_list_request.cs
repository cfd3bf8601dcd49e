/*
 * Declares a request with a single string field, reverse, and a ToJson extension that copies it
 * under that key.
 */
using System;

namespace proto.new_message
{
	//联盟商店建筑列表
	//序列通道：Request_LeagueBuildShopList
	//注意 说明 这里发送是建筑玩法类型-9,返回是配置的ID-49
	// 集市建筑返回   16002
	// 商店建筑返回  16003
	// 监狱建筑返回  16004
	// 布告栏建筑返回	16005
	// 藏宝屋建筑返回 16007
	// 时代神碑建筑返回 16008
	[global::ProtoBuf.ProtoContract(Name=@"c2s_league_build_shop_list_request")]
	public class c2s_league_build_shop_list_request
	{
		/// <summary>
		/// 保留
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, Name=@"reverse")]
		public string reverse { get; set; }
	}

	public static class c2s_league_build_shop_list_requestExtend
	{
		public static string ToJson(this proto.new_message.c2s_league_build_shop_list_request obj)
		{
			LitJson.JsonData jsonData = new LitJson.JsonData();
			if (obj != null)
			{
				// reverse is a string here, so it is written as JSON text, unlike the Int32
				// reverse fields of other requests.
				jsonData["reverse"] = obj.reverse;
			}
			return jsonData.ToJson();
		}
	}
}
