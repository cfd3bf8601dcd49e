/*
 * Serializes an item use response; error_code, item_id, usenum and leftnum are widened to long,
 * while param is assigned unchanged.
 */
using LitJson;

public static class s2c_useitem_responseExtend {
public static string ToJson(this proto.new_message.s2c_useitem_response obj){
	JsonData jd = new JsonData();
	if(obj != null){
		jd["error_code"] =(long)obj.error_code;
		jd["item_id"] =(long)obj.item_id;
		jd["usenum"] =(long)obj.usenum;
		jd["leftnum"] =(long)obj.leftnum;
		jd["param"] =obj.param;
	}

	return jd.ToJson();
}
}
