/*
 * Copies the seven fields of a time gold response into a JSON object under the same names,
 * widening only city_id to long; a null message adds no fields.
 */
using LitJson;

public static class s2c_use_timegold_responseExtend {
public static string ToJson(this proto.new_message.s2c_use_timegold_response obj){
	JsonData jd = new JsonData();
	if(obj != null){
		jd["error_id"] =obj.error_id;
		jd["op_type"] =obj.op_type;
		jd["city_id"] =(long)obj.city_id;
		jd["op_id"] =obj.op_id;
		jd["param2"] =obj.param2;
		jd["use_gold"] =obj.use_gold;
		jd["left_gold"] =obj.left_gold;
	}

	return jd.ToJson();
}
}
