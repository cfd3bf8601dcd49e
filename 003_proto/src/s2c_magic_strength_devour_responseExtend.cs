/// <summary>
/// Turns a magic strength devour response into JSON text with error_code, castle_id,
/// magic_strength_lv, magic_strength_exp and Item_list.
/// </summary>
public static class s2c_magic_strength_devour_responseExtend
{
	public static string ToJson(this proto.new_message.s2c_magic_strength_devour_response obj)
	{
	  LitJson.JsonData data = new LitJson.JsonData();
		if (obj != null)
		{
      data.SetJson("error_code", obj.error_code);
      data.SetJson("castle_id", obj.castle_id);
      data.SetJson("magic_strength_lv", obj.magic_strength_lv);
      data.SetJson("magic_strength_exp", obj.magic_strength_exp);
      // Item_list is assigned directly from its ToJson result, without JsonMapper parsing.
      data["Item_list"] = obj.Item_list.ToJson();
		}
	  return data.ToJson();
    }
}
