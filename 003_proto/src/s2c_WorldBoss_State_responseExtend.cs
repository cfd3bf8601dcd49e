/// <summary>
/// Serializes a world boss state reply: state, remaining time cast to long, grid x and y, boss id,
/// rank and score, each under its own key in that order.
/// </summary>
public static class s2c_WorldBoss_State_responseExtend
{
  public static string ToJson(this proto.new_message.s2c_WorldBoss_State_response obj)
  {
    var jsonObj = new LitJson.JsonData();
    if (obj != null)
    {
      jsonObj["state"] = obj.state;
      jsonObj["left_time"] = (long)obj.left_time;
      jsonObj["gridX"] = obj.gridX;
      jsonObj["gridY"] = obj.gridY;
      jsonObj["bossID"] = obj.bossID;
      jsonObj["rank"] = obj.rank;
      jsonObj["score"] = obj.score;
    }
    return jsonObj.ToJson();
  }
}
