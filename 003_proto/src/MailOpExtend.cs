/*
 * Ignores the MailOp value and always returns the text of a fresh, empty JsonData.
 */
using LitJson;
using proto.new_message;



public static class MailOpExtend
{
	public static string ToJson(this MailOp obj)
	{
        JsonData json = new JsonData();
        return json.ToJson();
	}
}
