/*
 * Declares a protobuf request with no fields, whose ToJson extension never reads its argument.
 */
namespace proto.new_message
{
	//拉取黑名单,拉取有缘联盟
	//序列通道：Request_GetSanWangBlockList
	[global::ProtoBuf.ProtoContract(Name=@"c2s_get_block_player_and_league_request")]
	public class c2s_get_block_player_and_league_request
	{
	}

	public static class c2s_get_block_player_and_league_requestExtend
	{
		public static string ToJson(this proto.new_message.c2s_get_block_player_and_league_request obj)
		{
			// Nothing is assigned, so a null request and a non-null one give the same output.
			LitJson.JsonData jsonData = new LitJson.JsonData();
			return jsonData.ToJson();
		}
	}
}
