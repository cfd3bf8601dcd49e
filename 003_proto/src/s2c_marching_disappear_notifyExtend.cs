/// <summary>
/// Builds JSON text from a marching disappear notice whose only key, map_info, comes straight from
/// map_info's own ToJson.
/// </summary>
public static class s2c_marching_disappear_notifyExtend
{
	public static string ToJson(this proto.new_message.s2c_marching_disappear_notify obj)
	{
	  LitJson.JsonData data = new LitJson.JsonData();
		if (obj != null)
		{
      data["map_info"] = obj.map_info.ToJson();
		}
	  return data.ToJson();
    }
}
