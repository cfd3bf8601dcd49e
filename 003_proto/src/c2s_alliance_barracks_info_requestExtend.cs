/*
 * Serializes an alliance barracks info request to JSON, casting city_id to long and copying
 * reverse unchanged; a null request adds no keys.
 */
using LitJson;
using ProtoBuf;
using proto.new_message;

public static class c2s_alliance_barracks_info_requestExtend
{

    public static string ToJson(this proto.new_message.c2s_alliance_barracks_info_request obj)
    {
       JsonData jsonData = new JsonData();
       
       if (obj != null)
       {
       jsonData["city_id"] = (long)obj.city_id;
       jsonData["reverse"] = obj.reverse;

       }
       
       return jsonData.ToJson();
    }
}
