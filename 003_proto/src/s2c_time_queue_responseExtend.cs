/*
 * Serializes a time queue response: city_id widened to long, then each progress_info of
 * time_data_list, converted by its own ToJson and reparsed, into an array in list order.
 */
using LitJson;

public static class s2c_time_queue_responseExtend {
public static string ToJson(this proto.new_message.s2c_time_queue_response obj){
	JsonData jd = new JsonData();
	if(obj != null){
		jd["city_id"] =(long)obj.city_id;
		{
			JsonData jd_1 = new JsonData();
			foreach(proto.new_message.progress_info iter in obj.time_data_list){
				jd_1.Add(JsonMapper.ToObject(iter.ToJson()));
			}
			jd["time_data_list"] =jd_1;
		}
	}

	return jd.ToJson();
}
}
