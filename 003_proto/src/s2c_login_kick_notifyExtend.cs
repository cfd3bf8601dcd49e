/// <summary>
/// Turns a login kick notice into JSON text that carries only the reason field, or no field when
/// the notice is null.
/// </summary>
public static class s2c_login_kick_notifyExtend
{
	public static string ToJson(this proto.new_message.s2c_login_kick_notify obj)
	{
	  LitJson.JsonData data = new LitJson.JsonData();
		if (obj != null)
		{
      data.SetJson("reason", obj.reason);
		}
	  return data.ToJson();
    }
}
