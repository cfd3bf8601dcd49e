/*
 * Serializes an unlock building response; build_info is stored as the string its own ToJson
 * returns, so it appears quoted, not as a nested object.
 */
using LitJson;

public static class s2c_unlock_building_responseExtend {
public static string ToJson(this proto.new_message.s2c_unlock_building_response obj){
	JsonData jd = new JsonData();
	if(obj != null){
		jd["error_code"] =obj.error_code;
		jd["city_id"] =(long)obj.city_id;
		jd["build_info"] =obj.build_info.ToJson();
	}

	return jd.ToJson();
}
}
