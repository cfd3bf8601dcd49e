/*
 * Serializes a castle resoure request to JSON containing city_id cast to long, or no keys when
 * null.
 */
using LitJson;
using ProtoBuf;
using proto.new_message;

public static class c2s_castle_resoure_requestExtend
{

    public static string ToJson(this proto.new_message.c2s_castle_resoure_request obj)
    {
       JsonData jsonData = new JsonData();
       
       if (obj != null)
       {
       jsonData["city_id"] = (long)obj.city_id;

       }
       
       return jsonData.ToJson();
    }
}
