/// <summary>
/// Turns a map point detail response into JSON text with target_grid_x, target_grid_y, ptype and
/// resDetail.
/// </summary>
public static class s2c_mappoint_detail_responseExtend
{
	public static string ToJson(this proto.new_message.s2c_mappoint_detail_response obj)
	{
	  LitJson.JsonData data = new LitJson.JsonData();
		if (obj != null)
		{
      data.SetJson("target_grid_x", obj.target_grid_x);
      data.SetJson("target_grid_y", obj.target_grid_y);
      data.SetJson("ptype", obj.ptype);
      // resDetail is assigned straight from its ToJson result, without being parsed again.
      data["resDetail"] = obj.resDetail.ToJson();
		}
	  return data.ToJson();
    }
}
