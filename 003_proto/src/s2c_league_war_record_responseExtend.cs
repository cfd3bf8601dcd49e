/// <summary>
/// Serializes a league war record response to JSON text whose record_list is an array with one
/// object per WarRecord.
/// </summary>
public static class s2c_league_war_record_responseExtend
{
	public static string ToJson(this proto.new_message.s2c_league_war_record_response obj)
	{
	  LitJson.JsonData data = new LitJson.JsonData();
		if (obj != null)
		{
      LitJson.JsonData record_list_json = new LitJson.JsonData();
      foreach (proto.new_message.WarRecord record_list_item in obj.record_list)
      {
        // Each record's own JSON string is parsed back with JsonMapper.ToObject, so the array
        // holds nested objects rather than quoted strings.
        record_list_json.Add(LitJson.JsonMapper.ToObject(record_list_item.ToJson()));
      }
      data["record_list"] = record_list_json;
		}
	  return data.ToJson();
    }
}
