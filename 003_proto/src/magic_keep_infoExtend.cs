/// <summary>
/// Serializes a kept magic effect into a JSON object string: its buff id, cast to long, and the
/// source and target x and y coordinates. A null input skips every field.
/// </summary>
public static class magic_keep_infoExtend
{
  public static string ToJson(this proto.new_message.magic_keep_info obj)
  {
    var jsonObj = new LitJson.JsonData();
    if (obj != null)
    {
      jsonObj["buff_id"] = (long)obj.buff_id;
      jsonObj["magic_from_x"] = obj.magic_from_x;
      jsonObj["magic_from_y"] = obj.magic_from_y;
      jsonObj["magic_targert_x"] = obj.magic_targert_x;
      jsonObj["magic_targert_y"] = obj.magic_targert_y;
    }
    return jsonObj.ToJson();
  }
}
