/// <summary>
/// Writes the castle id, buff type, buff id and buff state into a JSON object string, casting each
/// of these except buff_type to long.
/// </summary>
public static class s2c_Self_City_Buff_ResponseExtend
{
  public static string ToJson(this proto.new_message.s2c_Self_City_Buff_Response obj)
  {
    var jsonObj = new LitJson.JsonData();
    if (obj != null)
    {
      jsonObj["castle_id"] = (long)obj.castle_id;
      jsonObj["buff_type"] = obj.buff_type;
      jsonObj["buff_id"] = (long)obj.buff_id;
      jsonObj["buff_state"] = (long)obj.buff_state;
    }
    return jsonObj.ToJson();
  }
}
