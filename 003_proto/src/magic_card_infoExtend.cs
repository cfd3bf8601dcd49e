/// <summary>
/// Writes one magic card's id (cast to long), level and ready flag as a JSON object string, or no
/// fields for a null card.
/// </summary>
public static class magic_card_infoExtend
{
  public static string ToJson(this proto.new_message.magic_card_info obj)
  {
    var jsonObj = new LitJson.JsonData();
    if (obj != null)
    {
      jsonObj["magic_id"] = (long)obj.magic_id;
      jsonObj["magic_level"] = obj.magic_level;
      jsonObj["is_ready"] = obj.is_ready;
    }
    return jsonObj.ToJson();
  }
}
