/*
 * Serializes a player or league block request to JSON, copying opt_type and block_type unchanged
 * and writing opt_id as a double; a null request adds no keys.
 */
using LitJson;
using ProtoBuf;
using proto.new_message;

public static class c2s_block_player_or_league_requestExtend
{

    public static string ToJson(this proto.new_message.c2s_block_player_or_league_request obj)
    {
       JsonData jsonData = new JsonData();
       
       if (obj != null)
       {
       jsonData["opt_type"] = obj.opt_type;
       jsonData["block_type"] = obj.block_type;
       jsonData["opt_id"] = (double)obj.opt_id;

       }
       
       return jsonData.ToJson();
    }
}
