/*
 * Serializes an s2c_sign_info_response into a flat JSON object string of five scalars: sign_index,
 * sign_today, csign_index, csign_count and next_sign_time, each under its own name; null input
 * sets no keys.
 */
namespace proto.new_message{
}
public static class s2c_sign_info_responseExtend
{
    public static string ToJson(this proto.new_message.s2c_sign_info_response obj)
    {
        LitJson.JsonData jd = new LitJson.JsonData();
        if (obj != null)
        {
            jd["sign_index"] = (LitJson.JsonData)obj.sign_index;
            jd["sign_today"] = (LitJson.JsonData)obj.sign_today;
            jd["csign_index"] = (LitJson.JsonData)obj.csign_index;
            jd["csign_count"] = (LitJson.JsonData)obj.csign_count;
            jd["next_sign_time"] = (LitJson.JsonData)obj.next_sign_time;
        }
        return jd.ToJson();
    }
}
