/// <summary>
/// Produces a JSON object string holding only the response's error_code, or no fields when the
/// response is null.
/// </summary>
public static class s2c_AdvanceFinish_responseExtend
{
  public static string ToJson(this proto.new_message.s2c_AdvanceFinish_response obj)
  {
    var jsonObj = new LitJson.JsonData();
    if (obj != null)
    {
      jsonObj["error_code"] = obj.error_code;
    }
    return jsonObj.ToJson();
  }
}
