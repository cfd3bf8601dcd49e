/*
 * Serializes an activation code request to JSON, copying activation_code unchanged; a null request
 * adds no keys.
 */
using LitJson;
using ProtoBuf;
using proto.new_message;

public static class c2s_get_activation_code_requestExtend
{

    public static string ToJson(this proto.new_message.c2s_get_activation_code_request obj)
    {
       JsonData jsonData = new JsonData();
       
       if (obj != null)
       {
       jsonData["activation_code"] = obj.activation_code;

       }
       
       return jsonData.ToJson();
    }
}
