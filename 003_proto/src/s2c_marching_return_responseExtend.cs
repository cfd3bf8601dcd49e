/// <summary>
/// Turns a marching return response into JSON text with the return notice's castle_id and
/// marching_info keys, and adds error_code last.
/// </summary>
public static class s2c_marching_return_responseExtend
{
	public static string ToJson(this proto.new_message.s2c_marching_return_response obj)
	{
	  LitJson.JsonData data = new LitJson.JsonData();
		if (obj != null)
		{
      data.SetJson("castle_id", obj.castle_id);
      data["marching_info"] = obj.marching_info.ToJson();
      data.SetJson("error_code", obj.error_code);
		}
	  return data.ToJson();
    }
}
