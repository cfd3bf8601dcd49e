/// <summary>
/// Serializes a player info response to JSON text with error_id, role_info and user_id.
/// </summary>
public static class s2c_playerinfo_responseExtend
{
	public static string ToJson(this proto.new_message.s2c_playerinfo_response obj)
	{
	  LitJson.JsonData data = new LitJson.JsonData();
		if (obj != null)
		{
      data.SetJson("error_id", obj.error_id);
      // role_info's ToJson text is passed to SetJson, unlike the other nested messages here, which
      // are assigned through the indexer.
      data.SetJson("role_info", obj.role_info.ToJson());
      data.SetJson("user_id", obj.user_id);
		}
	  return data.ToJson();
    }
}
