/// <summary>
/// Serializes a march info reply: the castle id, the marching entries as parsed objects, then the
/// type cast to long.
/// </summary>
public static class s2c_March_Info_ResponseExtend
{
  public static string ToJson(this proto.new_message.s2c_March_Info_Response obj)
  {
    var jsonObj = new LitJson.JsonData();
    if (obj != null)
    {
      jsonObj["castle_id"] = (long)obj.castle_id;
      LitJson.JsonData marching_infoJson = new LitJson.JsonData();
      // Each MarchInfoExtend string is parsed back into an object. No array type is set for an
      // empty list.
      foreach (var marching_info in obj.marching_info)
      {
        marching_infoJson.Add(LitJson.JsonMapper.ToObject(MarchInfoExtend.ToJson(marching_info)));
      }
      jsonObj["marching_info"] = marching_infoJson;
      jsonObj["type"] = (long)obj.type;
    }
    return jsonObj.ToJson();
  }
}
