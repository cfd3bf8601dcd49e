/// <summary>
/// Serializes a game login response to JSON text holding only error_code; a null message adds no
/// field.
/// </summary>
public static class s2c_login_game_responseExtend
{
	public static string ToJson(this proto.new_message.s2c_login_game_response obj)
	{
	  LitJson.JsonData data = new LitJson.JsonData();
		if (obj != null)
		{
      data.SetJson("error_code", obj.error_code);
		}
	  return data.ToJson();
    }
}
