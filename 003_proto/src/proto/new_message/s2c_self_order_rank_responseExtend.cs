/*
 * Serializes an s2c_self_order_rank_response to a JSON object string with order_type, taken from
 * its ToJson result, and the order_rank value.
 */
namespace proto.new_message{
}
public static class s2c_self_order_rank_responseExtend
{
    public static string ToJson(this proto.new_message.s2c_self_order_rank_response obj)
    {
        LitJson.JsonData jd = new LitJson.JsonData();
        if (obj != null)
        {
            jd["order_type"] = (LitJson.JsonData)obj.order_type.ToJson();
            jd["order_rank"] = (LitJson.JsonData)obj.order_rank;
        }
        return jd.ToJson();
    }
}
