/*
 * Serializes a SearchLeagueList. Each SearchLeagueInfo's ToJson string is parsed back with
 * JsonMapper.ToObject, so league_info holds nested objects rather than quoted strings.
 */
using LitJson;
using proto.new_message;

public static class SearchLeagueListExtend
{
public static string ToJson(this proto.new_message.SearchLeagueList obj){
JsonData jd = new JsonData ();
if(obj != null){
JsonData jd_league_info = new JsonData();
foreach (proto.new_message.SearchLeagueInfo val in  obj.league_info){
jd_league_info.Add(JsonMapper.ToObject(val.ToJson()));
}
jd["league_info"] = jd_league_info;

}
return jd.ToJson ();
}
}
