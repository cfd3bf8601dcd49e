/*
 * Serializes one technology entry: tech_id, tech_position and develop_city_id are widened to long,
 * then state, level, total and remaining time are copied directly, in that key order.
 */
using LitJson;

public static class technology_infoExtend {
public static string ToJson(this proto.new_message.technology_info obj){
	JsonData jd = new JsonData();
	if(obj != null){
		jd["tech_id"] =(long)obj.tech_id;
		jd["tech_position"] =(long)obj.tech_position;
		jd["develop_city_id"] =(long)obj.develop_city_id;
		jd["develop_state"] =obj.develop_state;
		jd["tech_level"] =obj.tech_level;
		jd["total_time"] =obj.total_time;
		jd["left_time"] =obj.left_time;
	}

	return jd.ToJson();
}
}
