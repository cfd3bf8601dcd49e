using proto.new_message;

/// <summary>
/// Builds JSON text for an s2c_castle_change_race_response with error_code, castle_id cast to long,
/// race and left_time; a null message sets no keys.
/// </summary>
public static class s2c_castle_change_race_responseExtend
{
    public static string ToJson(this s2c_castle_change_race_response obj)
    {
        LitJson.JsonData jd = new LitJson.JsonData();
        if (obj != null)
        {
            jd["error_code"] = obj.error_code;
            jd["castle_id"] = (long)obj.castle_id;
            jd["race"] = obj.race;
            jd["left_time"] = obj.left_time;
        }
        return jd.ToJson();
    }
}
