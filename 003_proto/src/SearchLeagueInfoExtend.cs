/*
 * Serializes a SearchLeagueInfo to a JSON string, copying each field under its own name.
 * league_flag is the only field written through its own ToJson call.
 */
using LitJson;
using proto.new_message;

public static class SearchLeagueInfoExtend
{
public static string ToJson(this proto.new_message.SearchLeagueInfo obj){
JsonData jd = new JsonData ();
if(obj != null){
jd["league_id"] = obj.league_id;

jd["league_name"] = obj.league_name;

// This key holds whatever league_flag's ToJson returns.
jd["league_flag"] = obj.league_flag.ToJson();

jd["leader_name"] = obj.leader_name;

jd["league_tag"] = obj.league_tag;

jd["league_power"] = obj.league_power;

jd["member_num"] = obj.member_num;

jd["language"] = obj.language;

jd["max_num"] = obj.max_num;

}
return jd.ToJson ();
}
}
