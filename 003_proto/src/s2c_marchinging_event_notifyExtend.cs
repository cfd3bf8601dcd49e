/// <summary>
/// Serializes a marching event notice to JSON text: marching_info from its own ToJson, then
/// march_event and castle_id. A null message sets nothing.
/// </summary>
public static class s2c_marchinging_event_notifyExtend
{
	public static string ToJson(this proto.new_message.s2c_marchinging_event_notify obj)
	{
	  LitJson.JsonData data = new LitJson.JsonData();
		if (obj != null)
		{
      data["marching_info"] = obj.marching_info.ToJson();
      data.SetJson("march_event", obj.march_event);
      data.SetJson("castle_id", obj.castle_id);
		}
	  return data.ToJson();
    }
}
