using proto.new_message;

/// <summary>
/// Builds JSON text for an s2c_castleinfo_response: error_id, user_id as a double, city_id as a
/// long, a castle_info array, and reserve.
/// </summary>
public static class s2c_castleinfo_responseExtend
{
    public static string ToJson(this s2c_castleinfo_response obj)
    {
        LitJson.JsonData jd = new LitJson.JsonData();
        if (obj != null)
        {
            jd["error_id"] = obj.error_id;
            jd["user_id"] = (double)obj.user_id;
            jd["city_id"] = (long)obj.city_id;
            {
                jd["castle_info"] = new LitJson.JsonData();
                foreach(var i in obj.castle_info)
                {
                    // Here castle_info is a list, so each entry's text is reparsed into a nested
                    // object, whereas the rebuild response stores a single entry as text.
                    jd["castle_info"].Add(LitJson.JsonMapper.ToObject(castle_infoExtend.ToJson(i)));
                }
            }
            jd["reserve"] = obj.reserve;
        }
        return jd.ToJson();
    }
}
