using proto.new_message;

/// <summary>
/// Builds JSON text for an s2c_client_upload_response with upload_type and reserve; a null message
/// leaves the JsonData without keys.
/// </summary>
public static class s2c_client_upload_responseExtend
{
    public static string ToJson(this s2c_client_upload_response obj)
    {
        LitJson.JsonData jd = new LitJson.JsonData();
        if (obj != null)
        {
            jd["upload_type"] = obj.upload_type;
            jd["reserve"] = obj.reserve;
        }
        return jd.ToJson();
    }
}
