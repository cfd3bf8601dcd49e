/*
 * Serializes a castle info request to JSON with user_id written as a double and reserve copied
 * unchanged; null adds no keys.
 */
using LitJson;
using ProtoBuf;
using proto.new_message;

public static class c2s_castleinfo_requestExtend
{

    public static string ToJson(this proto.new_message.c2s_castleinfo_request obj)
    {
       JsonData jsonData = new JsonData();
       
       if (obj != null)
       {
       jsonData["user_id"] = (double)obj.user_id;
       jsonData["reserve"] = obj.reserve;

       }
       
       return jsonData.ToJson();
    }
}
