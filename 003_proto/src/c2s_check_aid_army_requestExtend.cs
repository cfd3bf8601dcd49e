/*
 * Serializes an aid army check request to JSON holding castle_id cast to long; null requests add
 * no keys.
 */
using LitJson;
using ProtoBuf;
using proto.new_message;

public static class c2s_check_aid_army_requestExtend
{

    public static string ToJson(this proto.new_message.c2s_check_aid_army_request obj)
    {
       JsonData jsonData = new JsonData();
       
       if (obj != null)
       {
       jsonData["castle_id"] = (long)obj.castle_id;

       }
       
       return jsonData.ToJson();
    }
}
