/*
 * Declares a protobuf request with no fields and a ToJson extension that does not read its
 * argument.
 */
namespace proto.new_message
{
	//请求拉取跑马灯信息
	//序列通道：Request_GetMailPlacard
	[global::ProtoBuf.ProtoContract(Name=@"c2s_get_mail_placard_request")]
	public class c2s_get_mail_placard_request
	{
	}

	public static class c2s_get_mail_placard_requestExtend
	{
		public static string ToJson(this proto.new_message.c2s_get_mail_placard_request obj)
		{
			// Null input does no harm, since obj is never dereferenced.
			LitJson.JsonData jsonData = new LitJson.JsonData();
			return jsonData.ToJson();
		}
	}
}
