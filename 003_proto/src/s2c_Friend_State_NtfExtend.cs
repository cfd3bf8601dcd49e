/// <summary>
/// Stores a friend's state, serialized by role_show_info_pbExtend, as a string value under the
/// single key friend.
/// </summary>
public static class s2c_Friend_State_NtfExtend
{
  public static string ToJson(this proto.new_message.s2c_Friend_State_Ntf obj)
  {
    var jsonObj = new LitJson.JsonData();
    if (obj != null)
    {
      jsonObj["friend"] = role_show_info_pbExtend.ToJson(obj.friend);
    }
    return jsonObj.ToJson();
  }
}
