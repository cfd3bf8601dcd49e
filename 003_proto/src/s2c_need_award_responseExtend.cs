/// <summary>
/// Serializes a need award response to JSON text holding error_id and info, or no fields for a null
/// message.
/// </summary>
public static class s2c_need_award_responseExtend
{
	public static string ToJson(this proto.new_message.s2c_need_award_response obj)
	{
	  LitJson.JsonData data = new LitJson.JsonData();
		if (obj != null)
		{
      data.SetJson("error_id", obj.error_id);
      data.SetJson("info", obj.info);
		}
	  return data.ToJson();
    }
}
