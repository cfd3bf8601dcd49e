using proto.new_message;

/// <summary>
/// Builds JSON text for an s2c_castle_upgrage_response with error_id, city_id cast to long,
/// city_level and city_race; a null message sets no keys.
/// </summary>
public static class s2c_castle_upgrage_responseExtend
{
    public static string ToJson(this s2c_castle_upgrage_response obj)
    {
        LitJson.JsonData jd = new LitJson.JsonData();
        if (obj != null)
        {
            jd["error_id"] = obj.error_id;
            jd["city_id"] = (long)obj.city_id;
            jd["city_level"] = obj.city_level;
            jd["city_race"] = obj.city_race;
        }
        return jd.ToJson();
    }
}
