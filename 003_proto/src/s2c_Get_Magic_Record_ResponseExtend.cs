/// <summary>
/// Serializes a magic record reply: the castle id as long, record_list as an array of parsed
/// objects, then the reverse field.
/// </summary>
public static class s2c_Get_Magic_Record_ResponseExtend
{
  public static string ToJson(this proto.new_message.s2c_Get_Magic_Record_Response obj)
  {
    var jsonObj = new LitJson.JsonData();
    if (obj != null)
    {
      jsonObj["castle_id"] = (long)obj.castle_id;
      LitJson.JsonData record_listJson = new LitJson.JsonData();
      // Each record's text is parsed back. An empty list leaves record_list untyped, because no
      // array type is set.
      foreach (var record_list in obj.record_list)
      {
        record_listJson.Add(LitJson.JsonMapper.ToObject(MagicRecordInfoExtend.ToJson(record_list)));
      }
      jsonObj["record_list"] = record_listJson;
      jsonObj["reverse"] = obj.reverse;
    }
    return jsonObj.ToJson();
  }
}
