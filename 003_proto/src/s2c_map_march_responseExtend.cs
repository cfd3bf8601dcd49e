/// <summary>
/// Serializes a map march response to JSON text. The keys are castle_id, marching_id and
/// marching_left_time, then a Speedlist array of nested MarchSpeedInfo objects, then error_code,
/// marching_color and reserve.
/// </summary>
public static class s2c_map_march_responseExtend
{
	public static string ToJson(this proto.new_message.s2c_map_march_response obj)
	{
	  LitJson.JsonData data = new LitJson.JsonData();
		if (obj != null)
		{
      data.SetJson("castle_id", obj.castle_id);
      data.SetJson("marching_id", obj.marching_id);
      data.SetJson("marching_left_time", obj.marching_left_time);
      LitJson.JsonData Speedlist_json = new LitJson.JsonData();
      // Each Speedlist entry is serialized and then parsed again with JsonMapper.ToObject, so it
      // nests as an object.
      foreach (proto.new_message.MarchSpeedInfo Speedlist_item in obj.Speedlist)
      {
        Speedlist_json.Add(LitJson.JsonMapper.ToObject(Speedlist_item.ToJson()));
      }
      data["Speedlist"] = Speedlist_json;
      data.SetJson("error_code", obj.error_code);
      data.SetJson("marching_color", obj.marching_color);
      data.SetJson("reserve", obj.reserve);
		}
	  return data.ToJson();
    }
}
