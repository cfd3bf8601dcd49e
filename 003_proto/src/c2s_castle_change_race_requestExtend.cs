/*
 * Serializes a castle race change request to JSON, casting castle_id to long and copying
 * race_config_id unchanged; null requests add no keys.
 */
using LitJson;
using ProtoBuf;
using proto.new_message;

public static class c2s_castle_change_race_requestExtend
{

    public static string ToJson(this proto.new_message.c2s_castle_change_race_request obj)
    {
       JsonData jsonData = new JsonData();
       
       if (obj != null)
       {
       jsonData["castle_id"] = (long)obj.castle_id;
       jsonData["race_config_id"] = obj.race_config_id;

       }
       
       return jsonData.ToJson();
    }
}
