/*
 * Serializes an s2c_set_config_response to a JSON object string with type and error_code, each
 * cast to JsonData; null input sets neither.
 */
namespace proto.new_message{
}
public static class s2c_set_config_responseExtend
{
    public static string ToJson(this proto.new_message.s2c_set_config_response obj)
    {
        LitJson.JsonData jd = new LitJson.JsonData();
        if (obj != null)
        {
            jd["type"] = (LitJson.JsonData)obj.type;
            jd["error_code"] = (LitJson.JsonData)obj.error_code;
        }
        return jd.ToJson();
    }
}
