/// <summary>
/// Serializes an equipment operation reply: error code and operation type as long, the equipment
/// group as a JSON text string from EquipmentInfoExtend, then the left and total time.
/// </summary>
public static class s2c_Operation_Equip_responseExtend
{
  public static string ToJson(this proto.new_message.s2c_Operation_Equip_response obj)
  {
    var jsonObj = new LitJson.JsonData();
    if (obj != null)
    {
      jsonObj["error_code"] = (long)obj.error_code;
      jsonObj["operation_type"] = (long)obj.operation_type;
      jsonObj["eqGroup"] = EquipmentInfoExtend.ToJson(obj.eqGroup);
      jsonObj["left_time"] = obj.left_time;
      jsonObj["total_time"] = obj.total_time;
    }
    return jsonObj.ToJson();
  }
}
