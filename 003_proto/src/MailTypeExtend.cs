/*
 * Ignores the MailType value and always returns the text of a fresh, empty JsonData.
 */
using LitJson;
using proto.new_message;



public static class MailTypeExtend
{
	public static string ToJson(this MailType obj)
	{
        JsonData json = new JsonData();
        return json.ToJson();
	}
}
