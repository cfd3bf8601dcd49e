/// <summary>
/// Serializes casino state into a JSON object string: the free count, the casino level, the reward
/// item list and the reserve field.
/// </summary>
public static class player_casino_infoExtend
{
  public static string ToJson(this proto.new_message.player_casino_info obj)
  {
    var jsonObj = new LitJson.JsonData();
    if (obj != null)
    {
      jsonObj["free_count"] = obj.free_count;
      jsonObj["casino_level"] = obj.casino_level;
      LitJson.JsonData item_listJson = new LitJson.JsonData();
      // Setting the array type first keeps item_list an array even with no items. Each reward item
      // is turned into text and parsed back, so it nests as an object.
      item_listJson.SetJsonType(LitJson.JsonType.Array);
      foreach (var item_list in obj.item_list)
      {
        item_listJson.Add(LitJson.JsonMapper.ToObject(Reward_Item_DataExtend.ToJson(item_list)));
      }
      jsonObj["item_list"] = item_listJson;
      jsonObj["reserve"] = obj.reserve;
    }
    return jsonObj.ToJson();
  }
}
