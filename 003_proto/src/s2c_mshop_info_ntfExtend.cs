/// <summary>
/// Serializes an mshop info notice to JSON text with the same keys as the mshop info response, plus
/// a leading event key.
/// </summary>
public static class s2c_mshop_info_ntfExtend
{
	public static string ToJson(this proto.new_message.s2c_mshop_info_ntf obj)
	{
	  LitJson.JsonData data = new LitJson.JsonData();
		if (obj != null)
		{
      // event is a C# keyword, so the field is reached as @event, while the JSON key stays plain
      // event.
      data.SetJson("event", obj.@event);
      data.SetJson("exp", obj.exp);
      data.SetJson("level", obj.level);
      data.SetJson("left_time", obj.left_time);
      data.SetJson("reduce_time", obj.reduce_time);
      data["item"] = obj.item.ToJson();
      data.SetJson("nextFlushGold", obj.nextFlushGold);
		}
	  return data.ToJson();
    }
}
