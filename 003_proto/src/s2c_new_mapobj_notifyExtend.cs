/// <summary>
/// Builds JSON text from a new map object notice whose only key, map_info, is taken from its
/// ToJson.
/// </summary>
public static class s2c_new_mapobj_notifyExtend
{
	public static string ToJson(this proto.new_message.s2c_new_mapobj_notify obj)
	{
	  LitJson.JsonData data = new LitJson.JsonData();
		if (obj != null)
		{
      data["map_info"] = obj.map_info.ToJson();
		}
	  return data.ToJson();
    }
}
