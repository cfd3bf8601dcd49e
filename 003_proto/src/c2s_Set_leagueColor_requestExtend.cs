/*
 * Serializes a league color request to JSON: role_id becomes a JSON double while league_id and
 * color_id are cast to long. A null request adds no keys.
 */
using LitJson;
using ProtoBuf;
using proto.new_message;

public static class c2s_Set_leagueColor_requestExtend
{

    public static string ToJson(this proto.new_message.c2s_Set_leagueColor_request obj)
    {
       JsonData jsonData = new JsonData();
       
       if (obj != null)
       {
       jsonData["role_id"] = (double)obj.role_id;
       jsonData["league_id"] = (long)obj.league_id;
       jsonData["color_id"] = (long)obj.color_id;

       }
       
       return jsonData.ToJson();
    }
}
