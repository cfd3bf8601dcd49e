/// <summary>
/// Serializes a magic skill upgrade response to JSON text with the same keys as the unlock
/// response, plus skill_level before Item_list.
/// </summary>
public static class s2c_magic_skill_upgrade_responseExtend
{
	public static string ToJson(this proto.new_message.s2c_magic_skill_upgrade_response obj)
	{
	  LitJson.JsonData data = new LitJson.JsonData();
		if (obj != null)
		{
      data.SetJson("error_code", obj.error_code);
      data.SetJson("castle_id", obj.castle_id);
      data.SetJson("skill_id", obj.skill_id);
      data.SetJson("skill_level", obj.skill_level);
      // Item_list is taken from its own ToJson result directly and is not parsed into nested
      // JsonData.
      data["Item_list"] = obj.Item_list.ToJson();
		}
	  return data.ToJson();
    }
}
