/*
 * Declares a request naming a march, its MarchType and a target x and y, and a ToJson extension
 * that writes all four fields under their protobuf names.
 */
using System;

namespace proto.new_message
{
	//部队继续移动
	//序列通道：Request_GoonMarch
	[global::ProtoBuf.ProtoContract(Name=@"c2s_goon_march_Request")]
	public class c2s_goon_march_Request
	{
		/// <summary>
		/// 行军的部队Id
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, Name=@"march_id")]
		public Int64 march_id { get; set; }

		//march_type
		[global::ProtoBuf.ProtoMember(2, Name=@"march_type")]
		public MarchType march_type { get; set; }

		/// <summary>
		/// 目标位置x
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, Name=@"pos_x")]
		public Int32 pos_x { get; set; }

		/// <summary>
		/// 目标位置y
		/// </summary>
		[global::ProtoBuf.ProtoMember(4, Name=@"pos_y")]
		public Int32 pos_y { get; set; }
	}

	public static class c2s_goon_march_RequestExtend
	{
		public static string ToJson(this proto.new_message.c2s_goon_march_Request obj)
		{
			LitJson.JsonData jsonData = new LitJson.JsonData();
			if (obj != null)
			{
				jsonData["march_id"] = obj.march_id;
				// march_type is an enum, which has no implicit conversion to JsonData, so it
				// passes through MarchTypeExtend.ToJson, and its JSON form is whatever that helper
				// returns.
				jsonData["march_type"] = MarchTypeExtend.ToJson(obj.march_type);
				jsonData["pos_x"] = obj.pos_x;
				jsonData["pos_y"] = obj.pos_y;
			}
			return jsonData.ToJson();
		}
	}
}
