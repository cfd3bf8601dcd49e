/*
 * Serializes an s2c_task_change_ntf to a JSON object string made of three arrays, finish, doing
 * and newData, each holding Task objects built by TaskExtend.
 */
namespace proto.new_message{
}
public static class s2c_task_change_ntfExtend
{
    public static string ToJson(this proto.new_message.s2c_task_change_ntf obj)
    {
        LitJson.JsonData jd = new LitJson.JsonData();
        if (obj != null)
        {
            LitJson.JsonData finishJsonArray8 = new LitJson.JsonData();
            foreach (proto.new_message.Task i in obj.finish)
            {
                // Each task is written to text and reparsed with JsonMapper.ToObject, so it nests
                // as an object, not a string.
                finishJsonArray8.Add(LitJson.JsonMapper.ToObject(TaskExtend.ToJson(i)));
            }
            jd["finish"] = finishJsonArray8;
            LitJson.JsonData doingJsonArray8 = new LitJson.JsonData();
            foreach (proto.new_message.Task i in obj.doing)
            {
                doingJsonArray8.Add(LitJson.JsonMapper.ToObject(TaskExtend.ToJson(i)));
            }
            jd["doing"] = doingJsonArray8;
            // All three lists must be non-null, since foreach over null throws.
            LitJson.JsonData newDataJsonArray8 = new LitJson.JsonData();
            foreach (proto.new_message.Task i in obj.newData)
            {
                newDataJsonArray8.Add(LitJson.JsonMapper.ToObject(TaskExtend.ToJson(i)));
            }
            jd["newData"] = newDataJsonArray8;
        }
        return jd.ToJson();
    }
}
