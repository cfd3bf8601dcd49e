using proto.new_message;

/// <summary>
/// Builds JSON text for an s2c_attr_response_ntf: user_id as a double, city_id and hero_id as
/// longs, and an attr array of nested objects.
/// </summary>
public static class s2c_attr_response_ntfExtend
{
    public static string ToJson(this s2c_attr_response_ntf obj)
    {
        LitJson.JsonData jd = new LitJson.JsonData();
        if (obj != null)
        {
            jd["user_id"] = (double)obj.user_id;
            jd["city_id"] = (long)obj.city_id;
            {
                jd["attr"] = new LitJson.JsonData();
                foreach(var i in obj.attr)
                {
                    // Each attribute's JSON text is parsed back before Add, so the array holds
                    // objects, not strings.
                    jd["attr"].Add(LitJson.JsonMapper.ToObject(attr_infoExtend.ToJson(i)));
                }
            }
            jd["hero_id"] = (long)obj.hero_id;
        }
        return jd.ToJson();
    }
}
