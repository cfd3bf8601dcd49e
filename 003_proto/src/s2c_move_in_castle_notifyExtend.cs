/// <summary>
/// Serializes a move-in castle notice to JSON text with castle_info and league_castle, each
/// assigned from its own ToJson result, plus castle_type.
/// </summary>
public static class s2c_move_in_castle_notifyExtend
{
	public static string ToJson(this proto.new_message.s2c_move_in_castle_notify obj)
	{
	  LitJson.JsonData data = new LitJson.JsonData();
		if (obj != null)
		{
      data["castle_info"] = obj.castle_info.ToJson();
      data["league_castle"] = obj.league_castle.ToJson();
      data.SetJson("castle_type", obj.castle_type);
		}
	  return data.ToJson();
    }
}
