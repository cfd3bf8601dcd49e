/*
 * Serializes a request for all cities' army and trap data to JSON, writing user_id as a double;
 * null adds no keys.
 */
using LitJson;
using ProtoBuf;
using proto.new_message;

public static class c2s_get_AllCity_army_trap_data_requestExtend
{

    public static string ToJson(this proto.new_message.c2s_get_AllCity_army_trap_data_request obj)
    {
       JsonData jsonData = new JsonData();
       
       if (obj != null)
       {
       jsonData["user_id"] = (double)obj.user_id;

       }
       
       return jsonData.ToJson();
    }
}
