/// <summary>
/// Writes a mass operation reply's error code, mass id, operationType and reserve into a JSON
/// object string; all four values are cast to long.
/// </summary>
public static class s2c_Mass_Operation_responseExtend
{
  public static string ToJson(this proto.new_message.s2c_Mass_Operation_response obj)
  {
    var jsonObj = new LitJson.JsonData();
    if (obj != null)
    {
      jsonObj["error_code"] = (long)obj.error_code;
      jsonObj["mass_id"] = (long)obj.mass_id;
      jsonObj["operationType"] = (long)obj.operationType;
      jsonObj["reserve"] = (long)obj.reserve;
    }
    return jsonObj.ToJson();
  }
}
