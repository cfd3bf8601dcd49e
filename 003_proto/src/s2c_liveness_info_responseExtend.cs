/// <summary>
/// Serializes a liveness info response to JSON text with three scalar fields, two arrays of uint
/// reward values and an array of nested LivenessInfo objects. Each repeated field gets a fresh
/// JsonData, which is filled item by item and then stored under its key.
/// </summary>
public static class s2c_liveness_info_responseExtend
{
	public static string ToJson(this proto.new_message.s2c_liveness_info_response obj)
	{
	  LitJson.JsonData data = new LitJson.JsonData();
		if (obj != null)
		{
      data.SetJson("active_value", obj.active_value);
      data.SetJson("cumulative_value", obj.cumulative_value);
      data.SetJson("left_time", obj.left_time);
      // Nothing sets this container's type before the loop, so an empty day_reward_list adds no
      // items and gives it no array type. The same holds for the two lists below.
      LitJson.JsonData day_reward_list_json = new LitJson.JsonData();
      foreach (uint day_reward_list_item in obj.day_reward_list)
      {
          day_reward_list_json.Add(new LitJson.JsonData(day_reward_list_item));
      }
      data["day_reward_list"] = day_reward_list_json;
      LitJson.JsonData cumulative_reward_json = new LitJson.JsonData();
      foreach (uint cumulative_reward_item in obj.cumulative_reward)
      {
          cumulative_reward_json.Add(new LitJson.JsonData(cumulative_reward_item));
      }
      data["cumulative_reward"] = cumulative_reward_json;
      LitJson.JsonData liveness_list_json = new LitJson.JsonData();
      foreach (proto.new_message.LivenessInfo liveness_list_item in obj.liveness_list)
      {
        // Each LivenessInfo is serialized on its own and parsed back, so it nests as an object.
        liveness_list_json.Add(LitJson.JsonMapper.ToObject(liveness_list_item.ToJson()));
      }
      data["liveness_list"] = liveness_list_json;
		}
	  return data.ToJson();
    }
}
