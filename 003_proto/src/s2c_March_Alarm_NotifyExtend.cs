/// <summary>
/// Serializes a march alarm: castle id and march id as long, then each incoming march as a parsed
/// object.
/// </summary>
public static class s2c_March_Alarm_NotifyExtend
{
  public static string ToJson(this proto.new_message.s2c_March_Alarm_Notify obj)
  {
    var jsonObj = new LitJson.JsonData();
    if (obj != null)
    {
      jsonObj["castle_id"] = (long)obj.castle_id;
      jsonObj["march_id"] = (long)obj.march_id;
      LitJson.JsonData march_info_listJson = new LitJson.JsonData();
      // The march list node is never given an array type, so it stays untyped when the list is
      // empty.
      foreach (var march_info_list in obj.march_info_list)
      {
        march_info_listJson.Add(LitJson.JsonMapper.ToObject(OtherMarchInfoExtend.ToJson(march_info_list)));
      }
      jsonObj["march_info_list"] = march_info_listJson;
    }
    return jsonObj.ToJson();
  }
}
