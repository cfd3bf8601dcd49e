/*
 * Declares a request with one Int32 field named reverse and a ToJson extension that writes it
 * under the same key.
 */
using System;

namespace proto.new_message
{
	//联盟城堡重建
	//序列通道：Request_LeagueCastleRebuild
	[global::ProtoBuf.ProtoContract(Name=@"c2s_league_castle_rebuild_request")]
	public class c2s_league_castle_rebuild_request
	{
		/// <summary>
		/// 城堡Id
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, Name=@"reverse")]
		public Int32 reverse { get; set; }
	}

	public static class c2s_league_castle_rebuild_requestExtend
	{
		public static string ToJson(this proto.new_message.c2s_league_castle_rebuild_request obj)
		{
			LitJson.JsonData jsonData = new LitJson.JsonData();
			// Without the null check, reading obj.reverse would throw on a null request.
			if (obj != null)
			{
				jsonData["reverse"] = obj.reverse;
			}
			return jsonData.ToJson();
		}
	}
}
