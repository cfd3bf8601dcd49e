/// <summary>
/// Serializes a magic tower skill prepare response to JSON text, writing skill_list as an array of
/// uint values between castle_id and left_time.
/// </summary>
public static class s2c_magic_tower_skill_prepare_responseExtend
{
	public static string ToJson(this proto.new_message.s2c_magic_tower_skill_prepare_response obj)
	{
	  LitJson.JsonData data = new LitJson.JsonData();
		if (obj != null)
		{
      data.SetJson("error_code", obj.error_code);
      data.SetJson("castle_id", obj.castle_id);
      // When skill_list is empty no Add runs, so this container is stored without array type.
      LitJson.JsonData skill_list_json = new LitJson.JsonData();
      foreach (uint skill_list_item in obj.skill_list)
      {
          skill_list_json.Add(new LitJson.JsonData(skill_list_item));
      }
      data["skill_list"] = skill_list_json;
      data.SetJson("left_time", obj.left_time);
		}
	  return data.ToJson();
    }
}
