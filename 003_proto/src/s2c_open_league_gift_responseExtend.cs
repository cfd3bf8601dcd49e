/// <summary>
/// Builds JSON text from a league gift open response with error_code, this_id, gift_info from its
/// own ToJson, and reverce.
/// </summary>
public static class s2c_open_league_gift_responseExtend
{
	public static string ToJson(this proto.new_message.s2c_open_league_gift_response obj)
	{
	  LitJson.JsonData data = new LitJson.JsonData();
		if (obj != null)
		{
      data.SetJson("error_code", obj.error_code);
      data.SetJson("this_id", obj.this_id);
      data["gift_info"] = obj.gift_info.ToJson();
      data.SetJson("reverce", obj.reverce);
		}
	  return data.ToJson();
    }
}
