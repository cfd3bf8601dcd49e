/*
 * Serializes a league description change to JSON, casting league_id to long and copying league_des
 * unchanged; null requests add no keys.
 */
using LitJson;
using ProtoBuf;
using proto.new_message;

public static class c2s_change_league_describe_requestExtend
{

    public static string ToJson(this proto.new_message.c2s_change_league_describe_request obj)
    {
       JsonData jsonData = new JsonData();
       
       if (obj != null)
       {
       jsonData["league_id"] = (long)obj.league_id;
       jsonData["league_des"] = obj.league_des;

       }
       
       return jsonData.ToJson();
    }
}
