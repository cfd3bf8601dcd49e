/// <summary>
/// Serializes a league colour reply into a JSON object string: the error code as given, and the
/// league id and color id cast to long.
/// </summary>
public static class s2c_Set_leagueColor_responseExtend
{
  public static string ToJson(this proto.new_message.s2c_Set_leagueColor_response obj)
  {
    var jsonObj = new LitJson.JsonData();
    if (obj != null)
    {
      jsonObj["error_code"] = obj.error_code;
      jsonObj["league_id"] = (long)obj.league_id;
      jsonObj["color_id"] = (long)obj.color_id;
    }
    return jsonObj.ToJson();
  }
}
