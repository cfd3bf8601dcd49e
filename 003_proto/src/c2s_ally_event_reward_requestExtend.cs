/*
 * Serializes an ally event reward request to JSON with city_id and hero_pos cast to long; a null
 * request adds no keys.
 */
using LitJson;
using ProtoBuf;
using proto.new_message;

public static class c2s_ally_event_reward_requestExtend
{

    public static string ToJson(this proto.new_message.c2s_ally_event_reward_request obj)
    {
       JsonData jsonData = new JsonData();
       
       if (obj != null)
       {
       jsonData["city_id"] = (long)obj.city_id;
       jsonData["hero_pos"] = (long)obj.hero_pos;

       }
       
       return jsonData.ToJson();
    }
}
