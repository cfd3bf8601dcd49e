using proto.new_message;

/// <summary>
/// Builds JSON text for an s2c_block_player_or_league_response with error_code, opt_type and
/// block_type, plus opt_id cast to double.
/// </summary>
public static class s2c_block_player_or_league_responseExtend
{
    /// <summary>
    /// Because opt_id is a double, the JSON writer emits it in floating-point form.
    /// </summary>
    public static string ToJson(this s2c_block_player_or_league_response obj)
    {
        LitJson.JsonData jd = new LitJson.JsonData();
        if (obj != null)
        {
            jd["error_code"] = obj.error_code;
            jd["opt_type"] = obj.opt_type;
            jd["block_type"] = obj.block_type;
            jd["opt_id"] = (double)obj.opt_id;
        }
        return jd.ToJson();
    }
}
