/// <summary>
/// Serializes a map eggs info response to JSON text with city_id and an eggs_list array of uint
/// values.
/// </summary>
public static class s2c_map_eggs_info_responseExtend
{
	public static string ToJson(this proto.new_message.s2c_map_eggs_info_response obj)
	{
	  LitJson.JsonData data = new LitJson.JsonData();
		if (obj != null)
		{
      data.SetJson("city_id", obj.city_id);
      LitJson.JsonData eggs_list_json = new LitJson.JsonData();
      // Each uint is wrapped in its own JsonData. An empty eggs_list leaves this container without
      // array type.
      foreach (uint eggs_list_item in obj.eggs_list)
      {
          eggs_list_json.Add(new LitJson.JsonData(eggs_list_item));
      }
      data["eggs_list"] = eggs_list_json;
		}
	  return data.ToJson();
    }
}
