/// <summary>
/// Builds JSON text from a map eggs reward response: error_id, city_id and eggs_id, then item_list
/// as an array of nested Reward_Item_Data objects.
/// </summary>
public static class s2c_map_eggs_reward_responseExtend
{
	public static string ToJson(this proto.new_message.s2c_map_eggs_reward_response obj)
	{
	  LitJson.JsonData data = new LitJson.JsonData();
		if (obj != null)
		{
      data.SetJson("error_id", obj.error_id);
      data.SetJson("city_id", obj.city_id);
      data.SetJson("eggs_id", obj.eggs_id);
      LitJson.JsonData item_list_json = new LitJson.JsonData();
      foreach (proto.new_message.Reward_Item_Data item_list_item in obj.item_list)
      {
        // Each reward item's JSON string is parsed back, so the array holds objects rather than
        // escaped strings.
        item_list_json.Add(LitJson.JsonMapper.ToObject(item_list_item.ToJson()));
      }
      data["item_list"] = item_list_json;
		}
	  return data.ToJson();
    }
}
