/*
 * Serializes a SearchPlayerInfo to a JSON string. It writes the player's id, name, icon, power and
 * level, plus league_name and league_tag, each under a matching key.
 */
using LitJson;
using proto.new_message;

public static class SearchPlayerInfoExtend
{
public static string ToJson(this proto.new_message.SearchPlayerInfo obj){
JsonData jd = new JsonData ();
if(obj != null){
jd["player_id"] = obj.player_id;

jd["player_name"] = obj.player_name;

jd["player_icon"] = obj.player_icon;

jd["player_power"] = obj.player_power;

jd["player_level"] = obj.player_level;

jd["league_name"] = obj.league_name;

jd["league_tag"] = obj.league_tag;

}
return jd.ToJson ();
}
}
