/// <summary>
/// Builds JSON text from a magic tower skill release response with error_code, castle_id, skill_id
/// and left_time; a null message sets none of them.
/// </summary>
public static class s2c_magic_tower_skill_release_responseExtend
{
	public static string ToJson(this proto.new_message.s2c_magic_tower_skill_release_response obj)
	{
	  LitJson.JsonData data = new LitJson.JsonData();
		if (obj != null)
		{
      data.SetJson("error_code", obj.error_code);
      data.SetJson("castle_id", obj.castle_id);
      data.SetJson("skill_id", obj.skill_id);
      data.SetJson("left_time", obj.left_time);
		}
	  return data.ToJson();
    }
}
