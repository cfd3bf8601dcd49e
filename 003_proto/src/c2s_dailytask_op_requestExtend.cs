/*
 * Serializes a daily task operation to JSON, casting taskType, taskid, op and hero_id to long so
 * JsonData can store them; null requests add no keys.
 */
using LitJson;
using ProtoBuf;
using proto.new_message;

public static class c2s_dailytask_op_requestExtend
{

    public static string ToJson(this proto.new_message.c2s_dailytask_op_request obj)
    {
       JsonData jsonData = new JsonData();
       
       if (obj != null)
       {
       jsonData["taskType"] = (long)obj.taskType;
       jsonData["taskid"] = (long)obj.taskid;
       jsonData["op"] = (long)obj.op;
       jsonData["hero_id"] = (long)obj.hero_id;

       }
       
       return jsonData.ToJson();
    }
}
