/*
 * Declares a request naming a user and a league, and a ToJson extension that writes both ids under
 * their protobuf names.
 */
using System;

namespace proto.new_message
{
	//请求联盟中某人的zuobiao
	//序列通道：Request_LeagueCoord
	[global::ProtoBuf.ProtoContract(Name=@"c2s_league_coord_request")]
	public class c2s_league_coord_request
	{
		/// <summary>
		/// 玩家Id
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, Name=@"user_id")]
		public UInt64 user_id { get; set; }

		/// <summary>
		/// 联盟Id
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, Name=@"league_id")]
		public Int64 league_id { get; set; }
	}

	public static class c2s_league_coord_requestExtend
	{
		public static string ToJson(this proto.new_message.c2s_league_coord_request obj)
		{
			LitJson.JsonData jsonData = new LitJson.JsonData();
			if (obj != null)
			{
				// user_id is unsigned while league_id is signed, and each is assigned from its own
				// type.
				jsonData["user_id"] = obj.user_id;
				jsonData["league_id"] = obj.league_id;
			}
			return jsonData.ToJson();
		}
	}
}
