/*
 * Serializes an s2c_set_league_flag_response to a JSON object string with error_code and
 * flag_info, the latter cast from that field's own ToJson result.
 */
namespace proto.new_message{
}
public static class s2c_set_league_flag_responseExtend
{
    public static string ToJson(this proto.new_message.s2c_set_league_flag_response obj)
    {
        LitJson.JsonData jd = new LitJson.JsonData();
        if (obj != null)
        {
            jd["error_code"] = (LitJson.JsonData)obj.error_code;
            jd["flag_info"] = (LitJson.JsonData)obj.flag_info.ToJson();
        }
        return jd.ToJson();
    }
}
