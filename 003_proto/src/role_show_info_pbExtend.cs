/// <summary>
/// Serializes a role's display card into a JSON object string: role id, name, icon, league name and
/// tag, VIP and privilege levels, online flag and reverse. Each value is copied with no cast, and a
/// null card adds no fields.
/// </summary>
public static class role_show_info_pbExtend
{
  public static string ToJson(this proto.new_message.role_show_info_pb obj)
  {
    var jsonObj = new LitJson.JsonData();
    if (obj != null)
    {
      jsonObj["roleid"] = obj.roleid;
      jsonObj["player_name"] = obj.player_name;
      jsonObj["player_icon"] = obj.player_icon;
      jsonObj["league_name"] = obj.league_name;
      jsonObj["league_tag"] = obj.league_tag;
      jsonObj["vip_level"] = obj.vip_level;
      jsonObj["privilege_level"] = obj.privilege_level;
      jsonObj["online"] = obj.online;
      jsonObj["reverse"] = obj.reverse;
    }
    return jsonObj.ToJson();
  }
}
