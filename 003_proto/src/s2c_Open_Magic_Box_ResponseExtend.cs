/// <summary>
/// Writes the box type, box_Id as long, the error code and the item of an open-box reply into a
/// JSON object string.
/// </summary>
public static class s2c_Open_Magic_Box_ResponseExtend
{
  public static string ToJson(this proto.new_message.s2c_Open_Magic_Box_Response obj)
  {
    var jsonObj = new LitJson.JsonData();
    if (obj != null)
    {
      jsonObj["type"] = obj.type;
      jsonObj["box_Id"] = (long)obj.box_Id;
      jsonObj["error_code"] = obj.error_code;
      jsonObj["item"] = obj.item;
    }
    return jsonObj.ToJson();
  }
}
