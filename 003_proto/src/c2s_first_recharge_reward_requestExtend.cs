/*
 * Serializes a first recharge reward request to JSON holding first_pay_index unchanged; a null
 * request adds no keys.
 */
using LitJson;
using ProtoBuf;
using proto.new_message;

public static class c2s_first_recharge_reward_requestExtend
{

    public static string ToJson(this proto.new_message.c2s_first_recharge_reward_request obj)
    {
       JsonData jsonData = new JsonData();
       
       if (obj != null)
       {
       jsonData["first_pay_index"] = obj.first_pay_index;

       }
       
       return jsonData.ToJson();
    }
}
