/// <summary>
/// Serializes a post-battle notice: march id and type, enemy id, icon id, name, tag, result and
/// extend. The numeric ids and the result are cast to long before they are stored.
/// </summary>
public static class s2c_After_Battle_notifyExtend
{
  public static string ToJson(this proto.new_message.s2c_After_Battle_notify obj)
  {
    var jsonObj = new LitJson.JsonData();
    if (obj != null)
    {
      jsonObj["march_id"] = (long)obj.march_id;
      jsonObj["march_type"] = (long)obj.march_type;
      jsonObj["eneryID"] = (long)obj.eneryID;
      jsonObj["_iconID"] = (long)obj._iconID;
      jsonObj["eneryName"] = obj.eneryName;
      jsonObj["tag"] = obj.tag;
      jsonObj["result"] = (long)obj.result;
      jsonObj["extend"] = obj.extend;
    }
    return jsonObj.ToJson();
  }
}
