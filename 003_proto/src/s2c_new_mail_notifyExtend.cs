/// <summary>
/// Serializes a new mail notice to JSON text that carries only the type field, which is skipped
/// when the notice is null.
/// </summary>
public static class s2c_new_mail_notifyExtend
{
	public static string ToJson(this proto.new_message.s2c_new_mail_notify obj)
	{
	  LitJson.JsonData data = new LitJson.JsonData();
		if (obj != null)
		{
      data.SetJson("type", obj.type);
		}
	  return data.ToJson();
    }
}
