/*
 * Adds a ToJson extension that returns empty-JsonData output whatever request it receives.
 */
namespace proto.new_message
{
	public static class c2s_get_free_perfer_reward_requestExtend
	{
		public static string ToJson(this proto.new_message.c2s_get_free_perfer_reward_request obj)
		{
			LitJson.JsonData jsonData = new LitJson.JsonData();
			return jsonData.ToJson();
		}
	}
}
