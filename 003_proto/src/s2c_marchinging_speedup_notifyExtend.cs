/// <summary>
/// Turns a marching speed-up notice into JSON text whose single key, marching_info, comes straight
/// from its ToJson.
/// </summary>
public static class s2c_marchinging_speedup_notifyExtend
{
	public static string ToJson(this proto.new_message.s2c_marchinging_speedup_notify obj)
	{
	  LitJson.JsonData data = new LitJson.JsonData();
		if (obj != null)
		{
      data["marching_info"] = obj.marching_info.ToJson();
		}
	  return data.ToJson();
    }
}
