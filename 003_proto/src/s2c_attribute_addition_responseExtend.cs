using proto.new_message;

/// <summary>
/// Builds JSON text for an s2c_attribute_addition_response: city_id cast to long, attr_type, then
/// one key for each source value, from tech_add through relic_add, copied without conversion.
/// </summary>
public static class s2c_attribute_addition_responseExtend
{
    public static string ToJson(this s2c_attribute_addition_response obj)
    {
        LitJson.JsonData jd = new LitJson.JsonData();
        if (obj != null)
        {
            // Only city_id is cast; the other values go into the JsonData in the form their own
            // types select. A null message sets no keys.
            jd["city_id"] = (long)obj.city_id;
            jd["attr_type"] = obj.attr_type;
            jd["tech_add"] = obj.tech_add;
            jd["hero_add"] = obj.hero_add;
            jd["system_add"] = obj.system_add;
            jd["race_add"] = obj.race_add;
            jd["itembuff_add"] = obj.itembuff_add;
            jd["vip_add"] = obj.vip_add;
            jd["relic_add"] = obj.relic_add;
        }
        return jd.ToJson();
    }
}
