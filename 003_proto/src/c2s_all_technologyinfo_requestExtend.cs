/*
 * Serializes a technology info request to JSON with role_id written as a double; a null request
 * adds no keys.
 */
using LitJson;
using ProtoBuf;
using proto.new_message;

public static class c2s_all_technologyinfo_requestExtend
{

    public static string ToJson(this proto.new_message.c2s_all_technologyinfo_request obj)
    {
       JsonData jsonData = new JsonData();
       
       if (obj != null)
       {
       jsonData["role_id"] = (double)obj.role_id;

       }
       
       return jsonData.ToJson();
    }
}
