/*
 * Serializes a chat history request to JSON, casting chatType and last_index to long and copying
 * count unchanged; null requests add no keys.
 */
using LitJson;
using ProtoBuf;
using proto.new_message;

public static class c2s_chat_history_requestExtend
{

    public static string ToJson(this proto.new_message.c2s_chat_history_request obj)
    {
       JsonData jsonData = new JsonData();
       
       if (obj != null)
       {
       jsonData["chatType"] = (long)obj.chatType;
       jsonData["last_index"] = (long)obj.last_index;
       jsonData["count"] = obj.count;

       }
       
       return jsonData.ToJson();
    }
}
