/*
 * Serializes a SearchPlayerList. Each SearchPlayerInfo is turned into a string by its ToJson, then
 * parsed back so player_info holds nested objects.
 */
using LitJson;
using proto.new_message;

public static class SearchPlayerListExtend
{
public static string ToJson(this proto.new_message.SearchPlayerList obj){
JsonData jd = new JsonData ();
if(obj != null){
JsonData jd_player_info = new JsonData();
foreach (proto.new_message.SearchPlayerInfo val in  obj.player_info){
jd_player_info.Add(JsonMapper.ToObject(val.ToJson()));
}
jd["player_info"] = jd_player_info;

}
return jd.ToJson ();
}
}
