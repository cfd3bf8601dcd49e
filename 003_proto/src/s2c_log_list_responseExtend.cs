/// <summary>
/// Builds JSON text from a log list response, with log_type and an array of nested LogInfo objects.
/// </summary>
public static class s2c_log_list_responseExtend
{
	public static string ToJson(this proto.new_message.s2c_log_list_response obj)
	{
	  LitJson.JsonData data = new LitJson.JsonData();
		if (obj != null)
		{
      // Unlike the list entries below, this value is assigned straight from ToJson without parsing
      // through JsonMapper.ToObject.
      data["log_type"] = obj.log_type.ToJson();
      LitJson.JsonData log_list_json = new LitJson.JsonData();
      foreach (proto.new_message.LogInfo log_list_item in obj.log_list)
      {
        log_list_json.Add(LitJson.JsonMapper.ToObject(log_list_item.ToJson()));
      }
      data["log_list"] = log_list_json;
		}
	  return data.ToJson();
    }
}
