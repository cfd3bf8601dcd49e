/*
 * Adds a ToJson extension that never reads the request and serializes an empty JsonData.
 */
namespace proto.new_message
{
	public static class c2s_get_found_info_requestExtend
	{
		public static string ToJson(this proto.new_message.c2s_get_found_info_request obj)
		{
			LitJson.JsonData jsonData = new LitJson.JsonData();
			return jsonData.ToJson();
		}
	}
}
