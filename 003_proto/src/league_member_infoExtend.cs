/// <summary>
/// Converts a league member record into a JSON object string. Scalar fields are copied under their
/// own names, and race_list is written as an array of raw values. A null record adds no fields.
/// </summary>
public static class league_member_infoExtend
{
  public static string ToJson(this proto.new_message.league_member_info obj)
  {
    var jsonObj = new LitJson.JsonData();
    if (obj != null)
    {
      // user_id is cast to double, so it is written as a floating-point number.
      jsonObj["user_id"] = (double)obj.user_id;
      jsonObj["user_name"] = obj.user_name;
      jsonObj["league_id"] = (long)obj.league_id;
      jsonObj["rank_level"] = obj.rank_level;
      jsonObj["kill_num"] = obj.kill_num;
      jsonObj["head_id"] = obj.head_id;
      jsonObj["sign_info"] = obj.sign_info;
      jsonObj["user_power"] = obj.user_power;
      jsonObj["last_logout_time"] = obj.last_logout_time;
      jsonObj["last_login_time"] = obj.last_login_time;
      // No array type is set here, so race_list becomes an array only when its first value is
      // added.
      LitJson.JsonData race_listJson = new LitJson.JsonData();
      foreach (var race_list in obj.race_list)
      {
        race_listJson.Add(new LitJson.JsonData(race_list));
      }
      jsonObj["race_list"] = race_listJson;
    }
    return jsonObj.ToJson();
  }
}
