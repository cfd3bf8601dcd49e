/// <summary>
/// Serializes an add-friend response. The friend record is converted by role_show_info_pbExtend and
/// stored as a JSON text string inside the outer object, not as a nested object.
/// </summary>
public static class s2c_Add_Friend_ResponseExtend
{
  public static string ToJson(this proto.new_message.s2c_Add_Friend_Response obj)
  {
    var jsonObj = new LitJson.JsonData();
    if (obj != null)
    {
      jsonObj["error_id"] = (long)obj.error_id;
      jsonObj["type"] = obj.type;
      jsonObj["roleid"] = obj.roleid;
      jsonObj["friend"] = role_show_info_pbExtend.ToJson(obj.friend);
    }
    return jsonObj.ToJson();
  }
}
