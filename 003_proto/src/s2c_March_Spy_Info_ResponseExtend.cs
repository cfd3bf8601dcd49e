/// <summary>
/// Serializes a spy info reply: the error id, the march id cast to long, and spy_info copied as it
/// is.
/// </summary>
public static class s2c_March_Spy_Info_ResponseExtend
{
  public static string ToJson(this proto.new_message.s2c_March_Spy_Info_Response obj)
  {
    var jsonObj = new LitJson.JsonData();
    if (obj != null)
    {
      jsonObj["error_id"] = obj.error_id;
      jsonObj["march_id"] = (long)obj.march_id;
      jsonObj["spy_info"] = obj.spy_info;
    }
    return jsonObj.ToJson();
  }
}
