/*
 * Serializes an alliance barracks create-arms request to JSON, copying its reverse field unchanged
 * when the request is not null.
 */
using LitJson;
using ProtoBuf;
using proto.new_message;

public static class c2s_alliance_barracks_create_arms_requestExtend
{

    public static string ToJson(this proto.new_message.c2s_alliance_barracks_create_arms_request obj)
    {
       JsonData jsonData = new JsonData();
       
       if (obj != null)
       {
       jsonData["reverse"] = obj.reverse;

       }
       
       return jsonData.ToJson();
    }
}
