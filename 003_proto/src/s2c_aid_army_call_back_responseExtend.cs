/*
 * Builds JSON text for an s2c_aid_army_call_back_response holding only error_code. A null message
 * leaves the JsonData without keys.
 */
using proto.new_message;

public static class s2c_aid_army_call_back_responseExtend
{
    public static string ToJson(this s2c_aid_army_call_back_response obj)
    {
        LitJson.JsonData jd = new LitJson.JsonData();
        if (obj != null)
        {
            jd["error_code"] = obj.error_code;
        }
        return jd.ToJson();
    }
}
