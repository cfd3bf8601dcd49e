/// <summary>
/// Serializes a world boss notice. Six scalar fields come first: notify type, data, key, speed,
/// times and interval. The player ranking follows as an array of objects built by
/// OrderPlayerDataExtend.
/// </summary>
public static class s2c_WorldBoss_NotifyExtend
{
  public static string ToJson(this proto.new_message.s2c_WorldBoss_Notify obj)
  {
    var jsonObj = new LitJson.JsonData();
    if (obj != null)
    {
      jsonObj["notify_type"] = obj.notify_type;
      jsonObj["data"] = obj.data;
      jsonObj["key"] = obj.key;
      jsonObj["speed"] = obj.speed;
      jsonObj["times"] = obj.times;
      jsonObj["interval"] = obj.interval;
      LitJson.JsonData player_order_listJson = new LitJson.JsonData();
      // Each ranking entry is converted to text and parsed back. The array type is never set, so
      // an empty ranking leaves the node untyped.
      foreach (var player_order_list in obj.player_order_list)
      {
        player_order_listJson.Add(LitJson.JsonMapper.ToObject(OrderPlayerDataExtend.ToJson(player_order_list)));
      }
      jsonObj["player_order_list"] = player_order_listJson;
    }
    return jsonObj.ToJson();
  }
}
