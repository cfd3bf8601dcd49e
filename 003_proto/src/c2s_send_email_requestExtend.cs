/* warning: auto-generated file. manual modification is not recommended */

using proto.new_message;
using LitJson;

///
/// c2s_send_email_request
/// 
public static class c2s_send_email_requestExtend
{
	/// <summary>
	/// Writes five keys; a null obj writes none.
	/// </summary>
	public static string ToJson(this proto.new_message.c2s_send_email_request obj)
	{
		JsonData jsonData = new JsonData();
		if (obj != null)
		{
			// Both ids are cast to double, so only integers up to 2^53 are kept exactly.
			jsonData["sender_id"] = (double)obj.sender_id;
			jsonData["recieve_id"] = (double)obj.recieve_id;
			// receiver_name, titel and content are stored uncast, with key spelling as written.
			jsonData["receiver_name"] = obj.receiver_name;
			jsonData["titel"] = obj.titel;
			jsonData["content"] = obj.content;
		}
		return jsonData.ToJson();
	}
}
