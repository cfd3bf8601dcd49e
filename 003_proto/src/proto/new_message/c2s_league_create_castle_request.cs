/*
 * Declares a request holding a pair of Int32 grid coordinates and a ToJson extension that writes
 * both under their protobuf names.
 */
using System;

namespace proto.new_message
{
	//联盟放置城堡新部分
	//序列通道：Request_LeagueCreateCastle
	[global::ProtoBuf.ProtoContract(Name=@"c2s_league_create_castle_request")]
	public class c2s_league_create_castle_request
	{
		/// <summary>
		/// 星图网格坐标
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, Name=@"grid_x")]
		public Int32 grid_x { get; set; }

		/// <summary>
		/// 星图网格坐标
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, Name=@"grid_y")]
		public Int32 grid_y { get; set; }
	}

	public static class c2s_league_create_castle_requestExtend
	{
		public static string ToJson(this proto.new_message.c2s_league_create_castle_request obj)
		{
			LitJson.JsonData jsonData = new LitJson.JsonData();
			if (obj != null)
			{
				// The coordinates are copied without bounds checks, and a null request adds
				// neither key.
				jsonData["grid_x"] = obj.grid_x;
				jsonData["grid_y"] = obj.grid_y;
			}
			return jsonData.ToJson();
		}
	}
}
