/*
 * Serializes a zone army response: error_code, zone_id as a long, two ArmyInfo lists each built as
 * an array of reparsed per-army JSON, then army_limit, defend_limit and recover_time. A null
 * message adds nothing.
 */
using LitJson;

public static class s2c_zone_army_info_responseExtend {
public static string ToJson(this proto.new_message.s2c_zone_army_info_response obj){
	JsonData jd = new JsonData();
	if(obj != null){
		jd["error_code"] =obj.error_code;
		jd["zone_id"] =(long)obj.zone_id;
		{
			JsonData jd_1 = new JsonData();
			foreach(proto.new_message.ArmyInfo iter in obj.army_list){
				jd_1.Add(JsonMapper.ToObject(iter.ToJson()));
			}
			jd["army_list"] =jd_1;
		}
		jd["army_limit"] =obj.army_limit;
		{
			JsonData jd_1 = new JsonData();
			// Defending armies go through the same reparse step as army_list, so each entry stays
			// an object.
			foreach(proto.new_message.ArmyInfo iter in obj.defend_army){
				jd_1.Add(JsonMapper.ToObject(iter.ToJson()));
			}
			jd["defend_army"] =jd_1;
		}
		jd["defend_limit"] =obj.defend_limit;
		jd["recover_time"] =obj.recover_time;
	}

	return jd.ToJson();
}
}
