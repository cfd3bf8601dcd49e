/// <summary>
/// Builds JSON text from a popup window notice with city_name, total_time, left_time and reserve; a
/// null message leaves every key out.
/// </summary>
public static class s2c_popup_windows_ntfExtend
{
	public static string ToJson(this proto.new_message.s2c_popup_windows_ntf obj)
	{
	  LitJson.JsonData data = new LitJson.JsonData();
		if (obj != null)
		{
      data.SetJson("city_name", obj.city_name);
      data.SetJson("total_time", obj.total_time);
      data.SetJson("left_time", obj.left_time);
      data.SetJson("reserve", obj.reserve);
		}
	  return data.ToJson();
    }
}
