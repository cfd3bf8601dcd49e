/// <summary>
/// Serializes a league transfer response to JSON text holding error_code, member_id and reverce; a
/// null message sets no fields.
/// </summary>
public static class s2c_league_transfer_responseExtend
{
	public static string ToJson(this proto.new_message.s2c_league_transfer_response obj)
	{
	  LitJson.JsonData data = new LitJson.JsonData();
		if (obj != null)
		{
      data.SetJson("error_code", obj.error_code);
      data.SetJson("member_id", obj.member_id);
      data.SetJson("reverce", obj.reverce);
		}
	  return data.ToJson();
    }
}
