/// <summary>
/// Turns a leave-map response into JSON text holding only ErrCode; a null message sets nothing.
/// </summary>
public static class s2c_leave_map_responseExtend
{
	public static string ToJson(this proto.new_message.s2c_leave_map_response obj)
	{
	  LitJson.JsonData data = new LitJson.JsonData();
		if (obj != null)
		{
      data.SetJson("ErrCode", obj.ErrCode);
		}
	  return data.ToJson();
    }
}
