/// <summary>
/// Writes the list type and the friend list, whose ManyRoleShowInfoExtend output is kept as one
/// quoted JSON string.
/// </summary>
public static class s2c_FriendList_ResponseExtend
{
  public static string ToJson(this proto.new_message.s2c_FriendList_Response obj)
  {
    var jsonObj = new LitJson.JsonData();
    if (obj != null)
    {
      jsonObj["type"] = obj.type;
      jsonObj["friend_list"] = ManyRoleShowInfoExtend.ToJson(obj.friend_list);
    }
    return jsonObj.ToJson();
  }
}
