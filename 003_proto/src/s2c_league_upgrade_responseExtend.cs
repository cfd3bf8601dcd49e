/// <summary>
/// Builds JSON text from a league upgrade response with error_code, cur_level and max_level, and
/// skips every field when the message is null.
/// </summary>
public static class s2c_league_upgrade_responseExtend
{
	public static string ToJson(this proto.new_message.s2c_league_upgrade_response obj)
	{
	  LitJson.JsonData data = new LitJson.JsonData();
		if (obj != null)
		{
      data.SetJson("error_code", obj.error_code);
      data.SetJson("cur_level", obj.cur_level);
      data.SetJson("max_level", obj.max_level);
		}
	  return data.ToJson();
    }
}
