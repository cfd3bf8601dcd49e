/// <summary>
/// Serializes a target point reply as a JSON object string with error id, pos_x, pos_y and
/// leftTime, in that key order.
/// </summary>
public static class s2c_Find_TarPoint_ResponseExtend
{
  public static string ToJson(this proto.new_message.s2c_Find_TarPoint_Response obj)
  {
    var jsonObj = new LitJson.JsonData();
    if (obj != null)
    {
      jsonObj["error_id"] = obj.error_id;
      jsonObj["pos_x"] = obj.pos_x;
      jsonObj["pos_y"] = obj.pos_y;
      jsonObj["leftTime"] = obj.leftTime;
    }
    return jsonObj.ToJson();
  }
}
