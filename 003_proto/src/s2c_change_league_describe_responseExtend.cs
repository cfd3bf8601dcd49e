using proto.new_message;

/// <summary>
/// Builds JSON text for an s2c_change_league_describe_response with error_code and league_des; a
/// null message leaves the JsonData without keys.
/// </summary>
public static class s2c_change_league_describe_responseExtend
{
    public static string ToJson(this s2c_change_league_describe_response obj)
    {
        LitJson.JsonData jd = new LitJson.JsonData();
        if (obj != null)
        {
            jd["error_code"] = obj.error_code;
            jd["league_des"] = obj.league_des;
        }
        return jd.ToJson();
    }
}
