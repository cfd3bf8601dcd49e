/*
 * Serializes a user name confirmation request to JSON holding user_name unchanged; null requests
 * add no keys.
 */
using LitJson;
using ProtoBuf;
using proto.new_message;

public static class c2s_confirm_userName_requestExtend
{

    public static string ToJson(this proto.new_message.c2s_confirm_userName_request obj)
    {
       JsonData jsonData = new JsonData();
       
       if (obj != null)
       {
       jsonData["user_name"] = obj.user_name;

       }
       
       return jsonData.ToJson();
    }
}
