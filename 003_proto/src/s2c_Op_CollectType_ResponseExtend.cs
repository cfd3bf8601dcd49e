/// <summary>
/// Serializes a collect-type operation reply: the error id, op as long, and the C_Info record held
/// as a JSON text string.
/// </summary>
public static class s2c_Op_CollectType_ResponseExtend
{
  public static string ToJson(this proto.new_message.s2c_Op_CollectType_Response obj)
  {
    var jsonObj = new LitJson.JsonData();
    if (obj != null)
    {
      jsonObj["error_id"] = obj.error_id;
      jsonObj["op"] = (long)obj.op;
      jsonObj["info"] = C_InfoExtend.ToJson(obj.info);
    }
    return jsonObj.ToJson();
  }
}
