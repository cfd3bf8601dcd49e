/// <summary>
/// Serializes collect-type entries into an object with one c_info array.
/// </summary>
public static class s2c_Get_CollectType_ResponseExtend
{
  public static string ToJson(this proto.new_message.s2c_Get_CollectType_Response obj)
  {
    var jsonObj = new LitJson.JsonData();
    if (obj != null)
    {
      LitJson.JsonData c_infoJson = new LitJson.JsonData();
      // Each entry is serialized and parsed back. With no entries, the c_info node is never typed
      // as an array.
      foreach (var c_info in obj.c_info)
      {
        c_infoJson.Add(LitJson.JsonMapper.ToObject(C_InfoExtend.ToJson(c_info)));
      }
      jsonObj["c_info"] = c_infoJson;
    }
    return jsonObj.ToJson();
  }
}
