using System;

namespace proto.new_message
{
	//拉取邮件列表
	//序列通道：Request_GetMailList
	//注意 邮件类型 : 0 玩家邮件  1 联盟邮件  2 系统邮件  3 客服邮件  4 结算  5 邮件箱
	// 6战报(描述)
	[global::ProtoBuf.ProtoContract(Name=@"c2s_get_mail_request")]
	public class c2s_get_mail_request
	{
		/// <summary>
		/// 邮件类型
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, Name=@"type")]
		public Int64 type { get; set; }

		/// <summary>
		/// 页数
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, Name=@"page")]
		public Int32 page { get; set; }
	}

	/// <summary>
	/// Same keys and types as the battle-report mail list request. Only the channel differs.
	/// </summary>
	public static class c2s_get_mail_requestExtend
	{
		public static string ToJson(this proto.new_message.c2s_get_mail_request obj)
		{
			LitJson.JsonData jsonData = new LitJson.JsonData();
			if (obj != null)
			{
				jsonData["type"] = obj.type;
				jsonData["page"] = obj.page;
			}
			return jsonData.ToJson();
		}
	}
}
