/// <summary>
/// Turns the new limited-activities info response into JSON text whose one key, activities_data,
/// comes straight from its ToJson.
/// </summary>
public static class s2c_new_limit_activities_info_responseExtend
{
	public static string ToJson(this proto.new_message.s2c_new_limit_activities_info_response obj)
	{
	  LitJson.JsonData data = new LitJson.JsonData();
		if (obj != null)
		{
      data["activities_data"] = obj.activities_data.ToJson();
		}
	  return data.ToJson();
    }
}
