/// <summary>
/// Builds JSON text from an mshop info response with exp, level, left_time, reduce_time, item and
/// nextFlushGold.
/// </summary>
public static class s2c_mshop_info_responseExtend
{
	public static string ToJson(this proto.new_message.s2c_mshop_info_response obj)
	{
	  LitJson.JsonData data = new LitJson.JsonData();
		if (obj != null)
		{
      data.SetJson("exp", obj.exp);
      data.SetJson("level", obj.level);
      data.SetJson("left_time", obj.left_time);
      data.SetJson("reduce_time", obj.reduce_time);
      // item is assigned directly from its own ToJson and is not parsed again the way list entries
      // are in other files.
      data["item"] = obj.item.ToJson();
      data.SetJson("nextFlushGold", obj.nextFlushGold);
		}
	  return data.ToJson();
    }
}
