/*
 * Serializes an aid army call-back request to JSON; role_id and target_id are both cast to long,
 * and a null request leaves the object without keys.
 */
using LitJson;
using ProtoBuf;
using proto.new_message;

public static class c2s_aid_army_call_back_requestExtend
{

    public static string ToJson(this proto.new_message.c2s_aid_army_call_back_request obj)
    {
       JsonData jsonData = new JsonData();
       
       if (obj != null)
       {
       jsonData["role_id"] = (long)obj.role_id;
       jsonData["target_id"] = (long)obj.target_id;

       }
       
       return jsonData.ToJson();
    }
}
