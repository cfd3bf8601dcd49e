using proto.new_message;

/// <summary>
/// Builds JSON text for an s2c_clear_all_league_gift_response with error_code and reverce, copied
/// without conversion; a null message sets no keys.
/// </summary>
public static class s2c_clear_all_league_gift_responseExtend
{
    public static string ToJson(this s2c_clear_all_league_gift_response obj)
    {
        LitJson.JsonData jd = new LitJson.JsonData();
        if (obj != null)
        {
            jd["error_code"] = obj.error_code;
            jd["reverce"] = obj.reverce;
        }
        return jd.ToJson();
    }
}
