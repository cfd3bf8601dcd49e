/// <summary>
/// Serializes a magic skill unlock response to JSON text with error_code, castle_id, skill_id and
/// Item_list.
/// </summary>
public static class s2c_magic_skill_unlock_responseExtend
{
	public static string ToJson(this proto.new_message.s2c_magic_skill_unlock_response obj)
	{
	  LitJson.JsonData data = new LitJson.JsonData();
		if (obj != null)
		{
      data.SetJson("error_code", obj.error_code);
      data.SetJson("castle_id", obj.castle_id);
      data.SetJson("skill_id", obj.skill_id);
      // Item_list is stored directly from its own ToJson result, without a JsonMapper.ToObject
      // parse.
      data["Item_list"] = obj.Item_list.ToJson();
		}
	  return data.ToJson();
    }
}
