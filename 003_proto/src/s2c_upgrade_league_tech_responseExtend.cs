/*
 * Serializes a league tech upgrade response; league_id is widened to long and tech_info is stored
 * as the string from its own ToJson.
 */
using LitJson;

public static class s2c_upgrade_league_tech_responseExtend {
public static string ToJson(this proto.new_message.s2c_upgrade_league_tech_response obj){
	JsonData jd = new JsonData();
	if(obj != null){
		jd["error_code"] =obj.error_code;
		jd["league_id"] =(long)obj.league_id;
		jd["tech_info"] =obj.tech_info.ToJson();
	}

	return jd.ToJson();
}
}
