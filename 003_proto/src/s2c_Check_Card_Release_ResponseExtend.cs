/// <summary>
/// Serializes a card release check reply as an object whose card_list holds each card as a parsed
/// JSON object.
/// </summary>
public static class s2c_Check_Card_Release_ResponseExtend
{
  public static string ToJson(this proto.new_message.s2c_Check_Card_Release_Response obj)
  {
    var jsonObj = new LitJson.JsonData();
    if (obj != null)
    {
      // No array type is set, so this node becomes an array only when the first card is added.
      LitJson.JsonData card_listJson = new LitJson.JsonData();
      foreach (var card_list in obj.card_list)
      {
        card_listJson.Add(LitJson.JsonMapper.ToObject(CardReleaseDataExtend.ToJson(card_list)));
      }
      jsonObj["card_list"] = card_listJson;
    }
    return jsonObj.ToJson();
  }
}
