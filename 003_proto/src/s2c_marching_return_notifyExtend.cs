/// <summary>
/// Serializes a marching return notice to JSON text with castle_id and marching_info; marching_info
/// is taken directly from its own ToJson.
/// </summary>
public static class s2c_marching_return_notifyExtend
{
	public static string ToJson(this proto.new_message.s2c_marching_return_notify obj)
	{
	  LitJson.JsonData data = new LitJson.JsonData();
		if (obj != null)
		{
      data.SetJson("castle_id", obj.castle_id);
      data["marching_info"] = obj.marching_info.ToJson();
		}
	  return data.ToJson();
    }
}
