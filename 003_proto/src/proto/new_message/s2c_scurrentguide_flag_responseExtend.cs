/*
 * Serializes an s2c_scurrentguide_flag_response to a JSON object string whose only key is
 * error_id; a null response sets no key.
 */
namespace proto.new_message{
}
public static class s2c_scurrentguide_flag_responseExtend
{
    public static string ToJson(this proto.new_message.s2c_scurrentguide_flag_response obj)
    {
        LitJson.JsonData jd = new LitJson.JsonData();
        if (obj != null)
        {
            jd["error_id"] = (LitJson.JsonData)obj.error_id;
        }
        return jd.ToJson();
    }
}
