/*
 * Serializes a league join approval to JSON: league_id is cast to long, reply_id is written as a
 * double and reply_type is copied unchanged. Null requests add no keys.
 */
using LitJson;
using ProtoBuf;
using proto.new_message;

public static class c2s_approval_join_league_requestExtend
{

    public static string ToJson(this proto.new_message.c2s_approval_join_league_request obj)
    {
       JsonData jsonData = new JsonData();
       
       if (obj != null)
       {
       jsonData["league_id"] = (long)obj.league_id;
       jsonData["reply_id"] = (double)obj.reply_id;
       jsonData["reply_type"] = obj.reply_type;

       }
       
       return jsonData.ToJson();
    }
}
