/*
 * Serializes an account binding request to JSON by copying bind_type and reserve unchanged, adding
 * nothing when the request is null.
 */
using LitJson;
using ProtoBuf;
using proto.new_message;

public static class c2s_bind_account_requestExtend
{

    public static string ToJson(this proto.new_message.c2s_bind_account_request obj)
    {
       JsonData jsonData = new JsonData();
       
       if (obj != null)
       {
       jsonData["bind_type"] = obj.bind_type;
       jsonData["reserve"] = obj.reserve;

       }
       
       return jsonData.ToJson();
    }
}
