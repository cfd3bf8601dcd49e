/// <summary>
/// Serializes a list of magic cards as a JSON object with a single card_list array.
/// </summary>
public static class magic_card_listExtend
{
  public static string ToJson(this proto.new_message.magic_card_list obj)
  {
    var jsonObj = new LitJson.JsonData();
    if (obj != null)
    {
      LitJson.JsonData card_listJson = new LitJson.JsonData();
      // Typing the node as an array first keeps an empty card list an array.
      card_listJson.SetJsonType(LitJson.JsonType.Array);
      foreach (var card_list in obj.card_list)
      {
        // Each card's JSON text is parsed back, so the array holds objects, not strings.
        card_listJson.Add(LitJson.JsonMapper.ToObject(magic_card_infoExtend.ToJson(card_list)));
      }
      jsonObj["card_list"] = card_listJson;
    }
    return jsonObj.ToJson();
  }
}
