/// <summary>
/// Serializes an equipment list reply: the error code, cast to long, plus equipment_list as an
/// array of parsed objects.
/// </summary>
public static class s2c_Get_Equipment_list_responseExtend
{
  public static string ToJson(this proto.new_message.s2c_Get_Equipment_list_response obj)
  {
    var jsonObj = new LitJson.JsonData();
    if (obj != null)
    {
      jsonObj["error_code"] = (long)obj.error_code;
      LitJson.JsonData equipment_listJson = new LitJson.JsonData();
      // Each item's EquipmentInfoExtend text is parsed back; an empty list leaves the node
      // untyped, since no SetJsonType is called.
      foreach (var equipment_list in obj.equipment_list)
      {
        equipment_listJson.Add(LitJson.JsonMapper.ToObject(EquipmentInfoExtend.ToJson(equipment_list)));
      }
      jsonObj["equipment_list"] = equipment_listJson;
    }
    return jsonObj.ToJson();
  }
}
