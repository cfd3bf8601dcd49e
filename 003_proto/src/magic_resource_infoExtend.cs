/// <summary>
/// Copies the current and maximum magic, the recovery value, the last update value and the reserve
/// field into a JSON object string, or no fields for a null input.
/// </summary>
public static class magic_resource_infoExtend
{
  public static string ToJson(this proto.new_message.magic_resource_info obj)
  {
    var jsonObj = new LitJson.JsonData();
    if (obj != null)
    {
      jsonObj["magic_cur"] = obj.magic_cur;
      jsonObj["magic_max"] = obj.magic_max;
      jsonObj["magic_recover"] = obj.magic_recover;
      jsonObj["last_update"] = obj.last_update;
      jsonObj["reserve"] = obj.reserve;
    }
    return jsonObj.ToJson();
  }
}
