/*
 * Serializes a request to repatriate all aid armies as JSON holding castle_id cast to long, or no
 * keys for a null request.
 */
using LitJson;
using ProtoBuf;
using proto.new_message;

public static class c2s_aid_army_all_repatriate_requestExtend
{

    public static string ToJson(this proto.new_message.c2s_aid_army_all_repatriate_request obj)
    {
       JsonData jsonData = new JsonData();
       
       if (obj != null)
       {
       jsonData["castle_id"] = (long)obj.castle_id;

       }
       
       return jsonData.ToJson();
    }
}
