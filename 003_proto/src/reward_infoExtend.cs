/// <summary>
/// Writes a reward's type, id and value as a JSON object string, or no fields at all when the
/// reward is null.
/// </summary>
public static class reward_infoExtend
{
  public static string ToJson(this proto.new_message.reward_info obj)
  {
    var jsonObj = new LitJson.JsonData();
    if (obj != null)
    {
      jsonObj["reward_type"] = obj.reward_type;
      jsonObj["reward_id"] = obj.reward_id;
      jsonObj["reward_value"] = obj.reward_value;
    }
    return jsonObj.ToJson();
  }
}
