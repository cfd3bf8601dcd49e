/// <summary>
/// Serializes a move-out castle notice to JSON text with castle_id, pos from its own ToJson, and
/// castle_type; a null message sets none of them.
/// </summary>
public static class s2c_move_out_castle_notifyExtend
{
	public static string ToJson(this proto.new_message.s2c_move_out_castle_notify obj)
	{
	  LitJson.JsonData data = new LitJson.JsonData();
		if (obj != null)
		{
      data.SetJson("castle_id", obj.castle_id);
      data["pos"] = obj.pos.ToJson();
      data.SetJson("castle_type", obj.castle_type);
		}
	  return data.ToJson();
    }
}
