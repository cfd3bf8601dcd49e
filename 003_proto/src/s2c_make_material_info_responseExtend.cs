/// <summary>
/// Serializes a material-making info response to JSON text with city_id, add_speed and end_time, or
/// with no fields when the message is null.
/// </summary>
public static class s2c_make_material_info_responseExtend
{
	public static string ToJson(this proto.new_message.s2c_make_material_info_response obj)
	{
	  LitJson.JsonData data = new LitJson.JsonData();
		if (obj != null)
		{
      data.SetJson("city_id", obj.city_id);
      data.SetJson("add_speed", obj.add_speed);
      data.SetJson("end_time", obj.end_time);
		}
	  return data.ToJson();
    }
}
