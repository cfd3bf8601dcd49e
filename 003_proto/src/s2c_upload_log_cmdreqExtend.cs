/*
 * Writes the request's extend field as the only JSON key, or nothing for a null message.
 */
using LitJson;

public static class s2c_upload_log_cmdreqExtend {
public static string ToJson(this proto.new_message.s2c_upload_log_cmdreq obj){
	JsonData jd = new JsonData();
	if(obj != null){
		jd["extend"] =obj.extend;
	}

	return jd.ToJson();
}
}
