/*
 * Serializes a daily task brief request to JSON by copying extend unchanged; a null request adds
 * no keys.
 */
using LitJson;
using ProtoBuf;
using proto.new_message;

public static class c2s_dailytask_brief_requestExtend
{

    public static string ToJson(this proto.new_message.c2s_dailytask_brief_request obj)
    {
       JsonData jsonData = new JsonData();
       
       if (obj != null)
       {
       jsonData["extend"] = obj.extend;

       }
       
       return jsonData.ToJson();
    }
}
