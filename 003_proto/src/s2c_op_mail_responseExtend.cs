/// <summary>
/// Turns a mail operation response into JSON text with error_id, op and a mail array of strings.
/// </summary>
public static class s2c_op_mail_responseExtend
{
	public static string ToJson(this proto.new_message.s2c_op_mail_response obj)
	{
	  LitJson.JsonData data = new LitJson.JsonData();
		if (obj != null)
		{
      data.SetJson("error_id", obj.error_id);
      data.SetJson("op", obj.op);
      LitJson.JsonData mail_json = new LitJson.JsonData();
      // Setting array type before the loop keeps an empty mail list an array in the output. The
      // other lists in this document leave an empty container without a type.
      mail_json.SetJsonType(LitJson.JsonType.Array);
      foreach (string mail_item in obj.mail)
      {
          mail_json.Add(new LitJson.JsonData(mail_item));
      }
      data["mail"] = mail_json;
		}
	  return data.ToJson();
    }
}
