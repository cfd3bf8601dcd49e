/*
 * Serializes a daily task request to JSON holding taskType cast to long; a null request adds no
 * keys.
 */
using LitJson;
using ProtoBuf;
using proto.new_message;

public static class c2s_daily_task_requestExtend
{

    public static string ToJson(this proto.new_message.c2s_daily_task_request obj)
    {
       JsonData jsonData = new JsonData();
       
       if (obj != null)
       {
       jsonData["taskType"] = (long)obj.taskType;

       }
       
       return jsonData.ToJson();
    }
}
