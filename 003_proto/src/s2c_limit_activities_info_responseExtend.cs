/// <summary>
/// Serializes a limited-activities info response to JSON text with an activities_list array built
/// from each LimitActivitiesInfo entry.
/// </summary>
public static class s2c_limit_activities_info_responseExtend
{
	public static string ToJson(this proto.new_message.s2c_limit_activities_info_response obj)
	{
	  LitJson.JsonData data = new LitJson.JsonData();
		if (obj != null)
		{
      LitJson.JsonData activities_list_json = new LitJson.JsonData();
      foreach (proto.new_message.LimitActivitiesInfo activities_list_item in obj.activities_list)
      {
        // Parsing each entry's JSON string again keeps it a nested object inside the array instead
        // of an escaped string.
        activities_list_json.Add(LitJson.JsonMapper.ToObject(activities_list_item.ToJson()));
      }
      data["activities_list"] = activities_list_json;
		}
	  return data.ToJson();
    }
}
