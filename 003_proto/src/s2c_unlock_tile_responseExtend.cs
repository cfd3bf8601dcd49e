/*
 * Serializes an unlock tile response; tile_info goes in as the text its own ToJson returns, so it
 * sits in the output as a JSON string.
 */
using LitJson;

public static class s2c_unlock_tile_responseExtend {
public static string ToJson(this proto.new_message.s2c_unlock_tile_response obj){
	JsonData jd = new JsonData();
	if(obj != null){
		jd["city_id"] =(long)obj.city_id;
		jd["error_code"] =obj.error_code;
		jd["tile_info"] =obj.tile_info.ToJson();
	}

	return jd.ToJson();
}
}
