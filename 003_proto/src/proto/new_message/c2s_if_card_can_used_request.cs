using System;

namespace proto.new_message
{
	//拉取使用三望头联帮围满足条件
	//序列通道：Request_IfCardCanUsed
	//注意 调用牌  1 戳牌 1 压牌 2 杀庄闲 3 杀闲 4 杀庄 5 逆转 
	// 调用候 card_id对应的卡 castle_id是 主动方, tar_castle_id 是被动方 这种情况针对除了逆转
	// 逆转 castle_id是发动方 tar_castle_id 被换的那方 需要插入到前面
	[global::ProtoBuf.ProtoContract(Name=@"c2s_if_card_can_used_request")]
	public class c2s_if_card_can_used_request
	{
		/// <summary>
		/// 卡Id 17 18 19 20 21 25
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, Name=@"card_id")]
		public Int64 card_id { get; set; }

		/// <summary>
		/// 城堡Id
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, Name=@"castle_id")]
		public Int64 castle_id { get; set; }

		/// <summary>
		/// 目标城堡Id
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, Name=@"tar_castle_id")]
		public Int64 tar_castle_id { get; set; }

		/// <summary>
		/// 保留
		/// </summary>
		[global::ProtoBuf.ProtoMember(4, Name=@"reverse")]
		public Int32 reverse { get; set; }
	}

	/// <summary>
	/// The roles of castle_id and tar_castle_id depend on card_id, as the class note describes.
	/// This method sends both unchanged.
	/// </summary>
	public static class c2s_if_card_can_used_requestExtend
	{
		public static string ToJson(this proto.new_message.c2s_if_card_can_used_request obj)
		{
			LitJson.JsonData jsonData = new LitJson.JsonData();
			if (obj != null)
			{
				jsonData["card_id"] = obj.card_id;
				jsonData["castle_id"] = obj.castle_id;
				jsonData["tar_castle_id"] = obj.tar_castle_id;
				jsonData["reverse"] = obj.reverse;
			}
			return jsonData.ToJson();
		}
	}
}
