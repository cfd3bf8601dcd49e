/// <summary>
/// Builds a JSON object string from a progress entry: configuration id, position index, operation
/// type, remaining and total time, helped flag and reserve. A null entry adds no fields.
/// </summary>
public static class progress_infoExtend
{
  public static string ToJson(this proto.new_message.progress_info obj)
  {
    var jsonObj = new LitJson.JsonData();
    if (obj != null)
    {
      jsonObj["config_id"] = obj.config_id;
      jsonObj["pos_index"] = obj.pos_index;
      jsonObj["operate_type"] = obj.operate_type;
      jsonObj["left_time"] = obj.left_time;
      jsonObj["total_time"] = obj.total_time;
      jsonObj["ishelped"] = obj.ishelped;
      jsonObj["reserve"] = obj.reserve;
    }
    return jsonObj.ToJson();
  }
}
