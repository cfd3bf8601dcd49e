using proto.new_message;

/// <summary>
/// Builds JSON text for an s2c_approval_join_league_response with error_code, reply_id and results;
/// a null message sets no keys.
/// </summary>
public static class s2c_approval_join_league_responseExtend
{
    public static string ToJson(this s2c_approval_join_league_response obj)
    {
        LitJson.JsonData jd = new LitJson.JsonData();
        if (obj != null)
        {
            jd["error_code"] = obj.error_code;
            // reply_id is cast to double, so it is written in JSON floating-point form.
            jd["reply_id"] = (double)obj.reply_id;
            jd["results"] = obj.results;
        }
        return jd.ToJson();
    }
}
