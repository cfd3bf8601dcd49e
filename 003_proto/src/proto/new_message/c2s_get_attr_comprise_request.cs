/*
 * Declares a request naming a city and a list of attribute names, and a ToJson extension that
 * writes the id as a number and the names as a JSON array.
 */
using System.Collections.Generic;

namespace proto.new_message
{
	//获取属性分量
	//序列通道：Request_GetAttrComprise
	[global::ProtoBuf.ProtoContract(Name=@"c2s_get_attr_comprise_request")]
	public class c2s_get_attr_comprise_request
	{
		/// <summary>
		/// 城堡id
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, Name=@"city_id")]
		public long city_id { get; set; }

		/// <summary>
		/// 属性名：{BATTLE_EXP, MAX_CITY_AND_TROOP, MAIN_PRODUCTION, MAX_ARMY_NUM}
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, Name=@"attr_name")]
		public List<string> attr_name { get; set; } = new List<string>();
	}

	public static class c2s_get_attr_comprise_requestExtend
	{
		public static string ToJson(this proto.new_message.c2s_get_attr_comprise_request obj)
		{
			LitJson.JsonData jsonData = new LitJson.JsonData();
			if (obj != null)
			{
				jsonData["city_id"] = obj.city_id;
				LitJson.JsonData attr_nameList = new LitJson.JsonData();
				// Setting the array type first makes an empty attr_name serialize as an empty
				// array instead of an untyped node.
				attr_nameList.SetJsonType(LitJson.JsonType.Array);
				// attr_name starts as an empty list, but the loop needs it to be non-null.
				foreach (var v in obj.attr_name)
				{
					attr_nameList.Add(new LitJson.JsonData(v));
				}
				jsonData["attr_name"] = attr_nameList;
			}
			return jsonData.ToJson();
		}
	}
}
