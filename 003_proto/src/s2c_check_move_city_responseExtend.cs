using proto.new_message;

/// <summary>
/// Builds JSON text for an s2c_check_move_city_response with error_id and city_id cast to long; a
/// null message sets no keys.
/// </summary>
public static class s2c_check_move_city_responseExtend
{
    public static string ToJson(this s2c_check_move_city_response obj)
    {
        LitJson.JsonData jd = new LitJson.JsonData();
        if (obj != null)
        {
            jd["error_id"] = obj.error_id;
            jd["city_id"] = (long)obj.city_id;
        }
        return jd.ToJson();
    }
}
