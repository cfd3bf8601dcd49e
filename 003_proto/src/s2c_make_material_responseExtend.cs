/// <summary>
/// Turns a material-making response into JSON text with error_id, city_id, material_id,
/// material_num and end_time; a null message contributes nothing.
/// </summary>
public static class s2c_make_material_responseExtend
{
	public static string ToJson(this proto.new_message.s2c_make_material_response obj)
	{
	  LitJson.JsonData data = new LitJson.JsonData();
		if (obj != null)
		{
      data.SetJson("error_id", obj.error_id);
      data.SetJson("city_id", obj.city_id);
      data.SetJson("material_id", obj.material_id);
      data.SetJson("material_num", obj.material_num);
      data.SetJson("end_time", obj.end_time);
		}
	  return data.ToJson();
    }
}
