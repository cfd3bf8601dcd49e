/*
 * Writes the reward response's taskid and error_id as JSON numbers, both widened to long; a null
 * message adds neither.
 */
using LitJson;

public static class s2c_task_reward_responseExtend {
public static string ToJson(this proto.new_message.s2c_task_reward_response obj){
	JsonData jd = new JsonData();
	if(obj != null){
		jd["taskid"] =(long)obj.taskid;
		jd["error_id"] =(long)obj.error_id;
	}

	return jd.ToJson();
}
}
