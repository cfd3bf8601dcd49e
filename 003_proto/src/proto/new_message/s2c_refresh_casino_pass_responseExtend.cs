/*
 * Serializes an s2c_refresh_casino_pass_response into a JSON object string with error_code,
 * reserve, and casino_info taken from that field's own ToJson result.
 */
namespace proto.new_message{
}
public static class s2c_refresh_casino_pass_responseExtend
{
    public static string ToJson(this proto.new_message.s2c_refresh_casino_pass_response obj)
    {
        LitJson.JsonData jd = new LitJson.JsonData();
        if (obj != null)
        {
            jd["error_code"] = (LitJson.JsonData)obj.error_code;
            jd["casino_info"] = (LitJson.JsonData)obj.casino_info.ToJson();
            jd["reserve"] = (LitJson.JsonData)obj.reserve;
        }
        return jd.ToJson();
    }
}
