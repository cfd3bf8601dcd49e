/*
 * Serializes a chat message request to JSON, casting chatType, index and role_id to long and
 * copying role_name and chatContent unchanged. A null request adds no keys.
 */
using LitJson;
using ProtoBuf;
using proto.new_message;

public static class c2s_chat_requestExtend
{

    public static string ToJson(this proto.new_message.c2s_chat_request obj)
    {
       JsonData jsonData = new JsonData();
       
       if (obj != null)
       {
       jsonData["chatType"] = (long)obj.chatType;
       jsonData["index"] = (long)obj.index;
       jsonData["role_id"] = (long)obj.role_id;
       jsonData["role_name"] = obj.role_name;
       jsonData["chatContent"] = obj.chatContent;

       }
       
       return jsonData.ToJson();
    }
}
