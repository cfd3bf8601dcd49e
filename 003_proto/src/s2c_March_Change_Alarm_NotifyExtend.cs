/// <summary>
/// Writes a march id and its left_time, both cast to long, as a JSON object string.
/// </summary>
public static class s2c_March_Change_Alarm_NotifyExtend
{
  public static string ToJson(this proto.new_message.s2c_March_Change_Alarm_Notify obj)
  {
    var jsonObj = new LitJson.JsonData();
    if (obj != null)
    {
      jsonObj["march_id"] = (long)obj.march_id;
      jsonObj["left_time"] = (long)obj.left_time;
    }
    return jsonObj.ToJson();
  }
}
