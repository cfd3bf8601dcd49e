/// <summary>
/// Serializes a march arrival notice to JSON text holding march_type and reserve, with no fields
/// when the notice is null.
/// </summary>
public static class s2c_march_arrive_ntfExtend
{
	public static string ToJson(this proto.new_message.s2c_march_arrive_ntf obj)
	{
	  LitJson.JsonData data = new LitJson.JsonData();
		if (obj != null)
		{
      data.SetJson("march_type", obj.march_type);
      data.SetJson("reserve", obj.reserve);
		}
	  return data.ToJson();
    }
}
