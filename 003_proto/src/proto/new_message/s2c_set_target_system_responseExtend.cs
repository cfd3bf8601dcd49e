/*
 * Serializes an s2c_set_target_system_response to a JSON object string with error_id, sys_id, and
 * type, whose own ToJson result is cast directly to JsonData.
 */
namespace proto.new_message{
}
public static class s2c_set_target_system_responseExtend
{
    public static string ToJson(this proto.new_message.s2c_set_target_system_response obj)
    {
        LitJson.JsonData jd = new LitJson.JsonData();
        if (obj != null)
        {
            jd["error_id"] = (LitJson.JsonData)obj.error_id;
            jd["type"] = (LitJson.JsonData)obj.type.ToJson();
            jd["sys_id"] = (LitJson.JsonData)obj.sys_id;
        }
        return jd.ToJson();
    }
}
