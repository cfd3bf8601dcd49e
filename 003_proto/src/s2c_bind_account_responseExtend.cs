using proto.new_message;

/// <summary>
/// Builds JSON text for an s2c_bind_account_response with bind_type and reserve; a null message
/// leaves the JsonData without keys.
/// </summary>
public static class s2c_bind_account_responseExtend
{
    public static string ToJson(this s2c_bind_account_response obj)
    {
        LitJson.JsonData jd = new LitJson.JsonData();
        if (obj != null)
        {
            jd["bind_type"] = obj.bind_type;
            jd["reserve"] = obj.reserve;
        }
        return jd.ToJson();
    }
}
