using proto.new_message;

/// <summary>
/// Builds JSON text for an s2c_ally_event_reward_response with error_id, plus city_id and hero_pos,
/// both cast to long.
/// </summary>
public static class s2c_ally_event_reward_responseExtend
{
    public static string ToJson(this s2c_ally_event_reward_response obj)
    {
        LitJson.JsonData jd = new LitJson.JsonData();
        if (obj != null)
        {
            jd["error_id"] = obj.error_id;
            jd["city_id"] = (long)obj.city_id;
            jd["hero_pos"] = (long)obj.hero_pos;
        }
        return jd.ToJson();
    }
}
