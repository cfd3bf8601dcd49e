/*
 * Declares a request holding two Int32 grid coordinates and an Int64 server_id, and a ToJson
 * extension that writes all three under their protobuf names.
 */
using System;

namespace proto.new_message
{
	//拉取贴图位置
	//序列通道：Request_GetTargert_MapInfo
	[global::ProtoBuf.ProtoContract(Name=@"c2s_get_targert_mapinfo_request")]
	public class c2s_get_targert_mapinfo_request
	{
		/// <summary>
		/// 横坐标
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, Name=@"gird_x")]
		public Int32 gird_x { get; set; }

		/// <summary>
		/// 纵坐标
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, Name=@"gird_y")]
		public Int32 gird_y { get; set; }

		/// <summary>
		/// 区域
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, Name=@"server_id")]
		public Int64 server_id { get; set; }
	}

	public static class c2s_get_targert_mapinfo_requestExtend
	{
		public static string ToJson(this proto.new_message.c2s_get_targert_mapinfo_request obj)
		{
			LitJson.JsonData jsonData = new LitJson.JsonData();
			// A null request leaves the object empty.
			if (obj != null)
			{
				// The keys keep the gird_ spelling of the ProtoMember names, and the coordinates
				// are copied without range checks.
				jsonData["gird_x"] = obj.gird_x;
				jsonData["gird_y"] = obj.gird_y;
				jsonData["server_id"] = obj.server_id;
			}
			return jsonData.ToJson();
		}
	}
}
