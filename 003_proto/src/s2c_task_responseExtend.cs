/*
 * Converts a task response to JSON text with LitJson: each Task in the finish and doing lists goes
 * through its own ToJson and is parsed back into an array under the same key. A null message adds
 * no fields.
 */
using LitJson;

public static class s2c_task_responseExtend {
public static string ToJson(this proto.new_message.s2c_task_response obj){
	JsonData jd = new JsonData();
	if(obj != null){
		{
			JsonData jd_1 = new JsonData();
			// Parsing each task's string back keeps it a nested object instead of a quoted string.
			foreach(proto.new_message.Task iter in obj.finish){
				jd_1.Add(JsonMapper.ToObject(iter.ToJson()));
			}
			jd["finish"] =jd_1;
		}
		{
			JsonData jd_1 = new JsonData();
			foreach(proto.new_message.Task iter in obj.doing){
				jd_1.Add(JsonMapper.ToObject(iter.ToJson()));
			}
			jd["doing"] =jd_1;
		}
	}

	return jd.ToJson();
}
}
