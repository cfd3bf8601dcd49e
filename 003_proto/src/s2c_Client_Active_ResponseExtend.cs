/// <summary>
/// Returns a JSON object string holding the response's client_id, or no fields for a null response.
/// </summary>
public static class s2c_Client_Active_ResponseExtend
{
  public static string ToJson(this proto.new_message.s2c_Client_Active_Response obj)
  {
    var jsonObj = new LitJson.JsonData();
    if (obj != null)
    {
      jsonObj["client_id"] = obj.client_id;
    }
    return jsonObj.ToJson();
  }
}
