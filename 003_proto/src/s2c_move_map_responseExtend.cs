/// <summary>
/// Builds JSON text from a move map response with server_id, ErrCode and map_info; map_info is
/// taken straight from its ToJson.
/// </summary>
public static class s2c_move_map_responseExtend
{
	public static string ToJson(this proto.new_message.s2c_move_map_response obj)
	{
	  LitJson.JsonData data = new LitJson.JsonData();
		if (obj != null)
		{
      data.SetJson("server_id", obj.server_id);
      data.SetJson("ErrCode", obj.ErrCode);
      data["map_info"] = obj.map_info.ToJson();
		}
	  return data.ToJson();
    }
}
