/*
 * Writes the five unlock reward fields into a JSON object; city_id is widened to long and
 * error_code through powerNum are assigned directly.
 */
using LitJson;

public static class s2c_unlock_reward_responseExtend {
public static string ToJson(this proto.new_message.s2c_unlock_reward_response obj){
	JsonData jd = new JsonData();
	if(obj != null){
		jd["city_id"] =(long)obj.city_id;
		jd["error_code"] =obj.error_code;
		jd["pos_index"] =obj.pos_index;
		jd["peopleNum"] =obj.peopleNum;
		jd["powerNum"] =obj.powerNum;
	}

	return jd.ToJson();
}
}
