/// <summary>
/// Flattens a player's role record into a single-level JSON object string, one key per field, with
/// keys in assignment order. Identifier-like numbers are cast to long, and the other fields are
/// assigned as they are. A null role adds no keys.
/// </summary>
public static class role_infoExtend
{
  public static string ToJson(this proto.new_message.role_info obj)
  {
    var jsonObj = new LitJson.JsonData();
    if (obj != null)
    {
      // The role id is cast to long so every digit of the 64-bit value is kept.
      jsonObj["role_id"] = (long)obj.role_id;
      jsonObj["role_name"] = obj.role_name;
      // kingdom, kingdom_title and league_id take the same long cast as role_id.
      jsonObj["kingdom"] = (long)obj.kingdom;
      jsonObj["kingdom_name"] = obj.kingdom_name;
      jsonObj["headIcon"] = obj.headIcon;
      jsonObj["level"] = obj.level;
      // Fields from here on have no cast and rely on a JsonData implicit conversion matching their
      // own type.
      jsonObj["gold"] = obj.gold;
      jsonObj["vip_level"] = obj.vip_level;
      jsonObj["vip_exp"] = obj.vip_exp;
      jsonObj["vip_time_remaining"] = obj.vip_time_remaining;
      jsonObj["player_power"] = obj.player_power;
      jsonObj["kingdom_title"] = (long)obj.kingdom_title;
      jsonObj["league_id"] = (long)obj.league_id;
      jsonObj["isleader"] = obj.isleader;
      jsonObj["league_rank"] = obj.league_rank;
      jsonObj["league_tag"] = obj.league_tag;
      jsonObj["kill_num"] = obj.kill_num;
      jsonObj["interior"] = obj.interior;
      jsonObj["military"] = obj.military;
      jsonObj["signature"] = obj.signature;
      jsonObj["reserve"] = obj.reserve;
    }
    return jsonObj.ToJson();
  }
}
