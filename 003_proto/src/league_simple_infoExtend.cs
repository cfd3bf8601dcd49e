/// <summary>
/// Serializes a league summary into a JSON object string, copying each field under its own name.
/// Ids are cast to long, except the leader's user id, which is cast to double.
/// </summary>
public static class league_simple_infoExtend
{
  public static string ToJson(this proto.new_message.league_simple_info obj)
  {
    var jsonObj = new LitJson.JsonData();
    if (obj != null)
    {
      jsonObj["league_id"] = (long)obj.league_id;
      jsonObj["league_name"] = obj.league_name;
      jsonObj["league_tag"] = obj.league_tag;
      // The emblem's ToJson result is a string, so it is stored as a quoted JSON text value rather
      // than a nested object, and readers must parse it a second time.
      jsonObj["league_emblem"] = league_flag_infoExtend.ToJson(obj.league_emblem);
      jsonObj["league_declar"] = obj.league_declar;
      jsonObj["league_power"] = obj.league_power;
      jsonObj["leader_userid"] = (double)obj.leader_userid;
      jsonObj["leader_name"] = obj.leader_name;
      jsonObj["leader_power"] = obj.leader_power;
      jsonObj["leader_iconid"] = obj.leader_iconid;
      jsonObj["league_language"] = obj.league_language;
      jsonObj["league_mbercount"] = obj.league_mbercount;
      jsonObj["is_applyed"] = obj.is_applyed;
      jsonObj["max_num"] = obj.max_num;
    }
    return jsonObj.ToJson();
  }
}
