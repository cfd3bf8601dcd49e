/*
 * Writes the version response's error_code, widened to long, and its challenge value as JSON.
 */
using LitJson;

public static class s2c_version_responseExtend {
public static string ToJson(this proto.new_message.s2c_version_response obj){
	JsonData jd = new JsonData();
	if(obj != null){
		jd["error_code"] =(long)obj.error_code;
		jd["challenge"] =obj.challenge;
	}

	return jd.ToJson();
}
}
