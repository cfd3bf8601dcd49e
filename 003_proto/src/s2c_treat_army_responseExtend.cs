/*
 * Copies the five treat army response fields into a JSON object under their field names, widening
 * only city_id to long.
 */
using LitJson;

public static class s2c_treat_army_responseExtend {
public static string ToJson(this proto.new_message.s2c_treat_army_response obj){
	JsonData jd = new JsonData();
	if(obj != null){
		jd["error_code"] =obj.error_code;
		jd["city_id"] =(long)obj.city_id;
		jd["pos_index"] =obj.pos_index;
		jd["treat_time"] =obj.treat_time;
		jd["operate_type"] =obj.operate_type;
	}

	return jd.ToJson();
}
}
