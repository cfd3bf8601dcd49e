/* warning: auto-generated file. manual modification is not recommended */

using proto.new_message;
using LitJson;

///
/// c2s_send_League_email_request
/// 
public static class c2s_send_League_email_requestExtend
{
	/// <summary>
	/// A null obj leaves jsonData without keys.
	/// </summary>
	public static string ToJson(this proto.new_message.c2s_send_League_email_request obj)
	{
		JsonData jsonData = new JsonData();
		if (obj != null)
		{
			// sender_id is stored as a double, exact only up to 2^53, while league_id is cast to
			// long.
			jsonData["sender_id"] = (double)obj.sender_id;
			jsonData["league_id"] = (long)obj.league_id;
			// Keys are literal, including the titel spelling.
			jsonData["titel"] = obj.titel;
			jsonData["content"] = obj.content;
		}
		return jsonData.ToJson();
	}
}
