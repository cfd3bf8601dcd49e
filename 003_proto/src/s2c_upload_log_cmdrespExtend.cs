/*
 * Writes the response's result field as the only JSON key; a null message adds nothing.
 */
using LitJson;

public static class s2c_upload_log_cmdrespExtend {
public static string ToJson(this proto.new_message.s2c_upload_log_cmdresp obj){
	JsonData jd = new JsonData();
	if(obj != null){
		jd["result"] =obj.result;
	}

	return jd.ToJson();
}
}
