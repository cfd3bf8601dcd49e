using System;

namespace proto.new_message
{
	//拉取邮件列表(战报)
	//序列通道：Request_GetMailContentEx
	//注意 邮件类型 : 0 玩家邮件  1 联盟邮件  2 系统邮件  3 客服邮件  4 结算  5 邮件箱
	// 6战报(描述)
	[global::ProtoBuf.ProtoContract(Name=@"c2s_get_mail_ex_request")]
	public class c2s_get_mail_ex_request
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
	/// type is Int64 and page is Int32. Both are written unchecked.
	/// </summary>
	public static class c2s_get_mail_ex_requestExtend
	{
		public static string ToJson(this proto.new_message.c2s_get_mail_ex_request obj)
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
