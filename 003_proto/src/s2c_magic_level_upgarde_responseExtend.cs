/// <summary>
/// Builds JSON text from a magic level upgrade response with error_code, castle_id and magic_level,
/// and leaves every field out when the message is null.
/// </summary>
public static class s2c_magic_level_upgarde_responseExtend
{
	public static string ToJson(this proto.new_message.s2c_magic_level_upgarde_response obj)
	{
	  LitJson.JsonData data = new LitJson.JsonData();
		if (obj != null)
		{
      data.SetJson("error_code", obj.error_code);
      data.SetJson("castle_id", obj.castle_id);
      data.SetJson("magic_level", obj.magic_level);
		}
	  return data.ToJson();
    }
}
