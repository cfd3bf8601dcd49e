/*
 * Serializes a Task with taskid, taskState and a taskData array. The array is built by parsing
 * each EmpireTaskData's ToJson string back into an object.
 */
using LitJson;
using proto.new_message;

public static class TaskExtend
{
public static string ToJson(this proto.new_message.Task obj){
JsonData jd = new JsonData ();
if(obj != null){
jd["taskid"] = obj.taskid;

jd["taskState"] = obj.taskState;

JsonData jd_taskData = new JsonData();
foreach (proto.new_message.EmpireTaskData val in  obj.taskData){
jd_taskData.Add(JsonMapper.ToObject(val.ToJson()));
}
jd["taskData"] = jd_taskData;

}
return jd.ToJson ();
}
}
