using proto.new_message;

/// <summary>
/// Builds JSON text for an s2c_clear_league_gift_response with error_code, this_id and reverce,
/// copied without conversion; a null message leaves the JsonData without keys.
/// </summary>
public static class s2c_clear_league_gift_responseExtend
{
    public static string ToJson(this s2c_clear_league_gift_response obj)
    {
        LitJson.JsonData jd = new LitJson.JsonData();
        if (obj != null)
        {
            jd["error_code"] = obj.error_code;
            jd["this_id"] = obj.this_id;
            jd["reverce"] = obj.reverce;
        }
        return jd.ToJson();
    }
}
