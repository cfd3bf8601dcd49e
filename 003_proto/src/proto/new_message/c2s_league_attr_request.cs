/*
 * Declares a request naming a league and a list of Int32 attributes, and a ToJson extension that
 * writes the id as a number and the list as a JSON array.
 */
using System;
using System.Collections.Generic;

namespace proto.new_message
{
	//请求联盟属性(拉取联盟属性)
	//序列通道：Request_LeagueAttr
	[global::ProtoBuf.ProtoContract(Name=@"c2s_league_attr_request")]
	public class c2s_league_attr_request
	{
		/// <summary>
		/// 联盟Id
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, Name=@"league_id")]
		public Int64 league_id { get; set; }

		/// <summary>
		/// 联盟属性;
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, Name=@"attr")]
		public List<Int32> attr { get; set; } = new List<Int32>();
	}

	public static class c2s_league_attr_requestExtend
	{
		public static string ToJson(this proto.new_message.c2s_league_attr_request obj)
		{
			LitJson.JsonData jsonData = new LitJson.JsonData();
			if (obj != null)
			{
				jsonData["league_id"] = obj.league_id;
				LitJson.JsonData attrList = new LitJson.JsonData();
				// Setting the array type first keeps an empty attr list serialized as an empty
				// array; the list must still be non-null for the loop.
				attrList.SetJsonType(LitJson.JsonType.Array);
				foreach (var v in obj.attr)
				{
					attrList.Add(new LitJson.JsonData(v));
				}
				jsonData["attr"] = attrList;
			}
			return jsonData.ToJson();
		}
	}
}
