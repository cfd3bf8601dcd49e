/*
 * Declares a protobuf request with no fields. Its ToJson extension never dereferences obj, so null
 * and non-null requests give the same output.
 */
namespace proto.new_message
{
	//拉取联盟待邀请玩家列表
	//序列通道：Request_InvitePlayerList
	[global::ProtoBuf.ProtoContract(Name=@"c2s_invite_player_list_request")]
	public class c2s_invite_player_list_request
	{
	}

	public static class c2s_invite_player_list_requestExtend
	{
		public static string ToJson(this proto.new_message.c2s_invite_player_list_request obj)
		{
			LitJson.JsonData jsonData = new LitJson.JsonData();
			return jsonData.ToJson();
		}
	}
}
