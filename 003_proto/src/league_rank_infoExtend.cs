/// <summary>
/// Turns a league rank entry into a JSON object string holding its level, name and default flag; a
/// null entry adds no fields.
/// </summary>
public static class league_rank_infoExtend
{
  public static string ToJson(this proto.new_message.league_rank_info obj)
  {
    var jsonObj = new LitJson.JsonData();
    if (obj != null)
    {
      jsonObj["rank_level"] = obj.rank_level;
      jsonObj["rank_name"] = obj.rank_name;
      jsonObj["is_default"] = obj.is_default;
    }
    return jsonObj.ToJson();
  }
}
