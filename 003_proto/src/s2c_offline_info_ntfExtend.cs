/// <summary>
/// Serializes an offline info notice to JSON text with two arrays of nested objects, followed by
/// offline_time. offline_list is built from CityOfflineInfo and reserve_list from ArmyData.
/// </summary>
public static class s2c_offline_info_ntfExtend
{
	public static string ToJson(this proto.new_message.s2c_offline_info_ntf obj)
	{
	  LitJson.JsonData data = new LitJson.JsonData();
		if (obj != null)
		{
      LitJson.JsonData offline_list_json = new LitJson.JsonData();
      // Each list gets its own container. Each entry is serialized and then parsed back, so it
      // nests as an object.
      foreach (proto.new_message.CityOfflineInfo offline_list_item in obj.offline_list)
      {
        offline_list_json.Add(LitJson.JsonMapper.ToObject(offline_list_item.ToJson()));
      }
      data["offline_list"] = offline_list_json;
      LitJson.JsonData reserve_list_json = new LitJson.JsonData();
      foreach (proto.new_message.ArmyData reserve_list_item in obj.reserve_list)
      {
        reserve_list_json.Add(LitJson.JsonMapper.ToObject(reserve_list_item.ToJson()));
      }
      data["reserve_list"] = reserve_list_json;
      data.SetJson("offline_time", obj.offline_time);
		}
	  return data.ToJson();
    }
}
