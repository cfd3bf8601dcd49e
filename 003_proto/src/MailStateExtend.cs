/*
 * Ignores the MailState value and always returns the text of a fresh, empty JsonData.
 */
using LitJson;
using proto.new_message;



public static class MailStateExtend
{
	public static string ToJson(this MailState obj)
	{
        JsonData json = new JsonData();
        return json.ToJson();
	}
}
