using System;

namespace proto.new_message
{
	//拉取配置建筑
	//序列通道：Request_GetConfig
	//注意 建筑配置类型 : 1:核心区 3:土地配置  8:车间  9:Npc城堡 20:州
	[global::ProtoBuf.ProtoContract(Name=@"c2s_get_config_request")]
	public class c2s_get_config_request
	{
		/// <summary>
		/// 配置建筑类型
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, Name=@"type")]
		public String type { get; set; }
	}

	/// <summary>
	/// The type value is passed through unchecked, so only the codes listed on the class mean
	/// anything.
	/// </summary>
	public static class c2s_get_config_requestExtend
	{
		public static string ToJson(this proto.new_message.c2s_get_config_request obj)
		{
			LitJson.JsonData jsonData = new LitJson.JsonData();
			if (obj != null)
			{
				jsonData["type"] = obj.type;
			}
			return jsonData.ToJson();
		}
	}
}
