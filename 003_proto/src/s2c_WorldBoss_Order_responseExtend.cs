/// <summary>
/// Serializes a world boss ranking reply as an object whose only key is player_order_list.
/// </summary>
public static class s2c_WorldBoss_Order_responseExtend
{
  public static string ToJson(this proto.new_message.s2c_WorldBoss_Order_response obj)
  {
    var jsonObj = new LitJson.JsonData();
    if (obj != null)
    {
      LitJson.JsonData player_order_listJson = new LitJson.JsonData();
      // Each OrderPlayerDataExtend string is parsed back, so entries nest as objects; no entries
      // leaves the node untyped.
      foreach (var player_order_list in obj.player_order_list)
      {
        player_order_listJson.Add(LitJson.JsonMapper.ToObject(OrderPlayerDataExtend.ToJson(player_order_list)));
      }
      jsonObj["player_order_list"] = player_order_listJson;
    }
    return jsonObj.ToJson();
  }
}
