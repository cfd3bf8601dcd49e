/*
 * Serializes a fleet trade reward request to JSON, casting both city_id and trade_id to long; a
 * null request adds no keys.
 */
using LitJson;
using ProtoBuf;
using proto.new_message;

public static class c2s_fleet_trade_reward_requestExtend
{

    public static string ToJson(this proto.new_message.c2s_fleet_trade_reward_request obj)
    {
       JsonData jsonData = new JsonData();
       
       if (obj != null)
       {
       jsonData["city_id"] = (long)obj.city_id;
       jsonData["trade_id"] = (long)obj.trade_id;

       }
       
       return jsonData.ToJson();
    }
}
