/// <summary>
/// Writes the error id, the found cell's targert_x and targert_y, and the reserve field of an
/// empty-cell reply into a JSON object string.
/// </summary>
public static class s2c_Find_Empty_Cell_Point_ResponseExtend
{
  public static string ToJson(this proto.new_message.s2c_Find_Empty_Cell_Point_Response obj)
  {
    var jsonObj = new LitJson.JsonData();
    if (obj != null)
    {
      jsonObj["error_id"] = obj.error_id;
      jsonObj["targert_x"] = obj.targert_x;
      jsonObj["targert_y"] = obj.targert_y;
      jsonObj["reserve"] = obj.reserve;
    }
    return jsonObj.ToJson();
  }
}
