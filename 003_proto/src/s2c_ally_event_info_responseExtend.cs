using proto.new_message;

/// <summary>
/// Builds JSON text for an s2c_ally_event_info_response: city_id as a long, then an event_list
/// array built from AllyEventDataExtend output.
/// </summary>
public static class s2c_ally_event_info_responseExtend
{
    public static string ToJson(this s2c_ally_event_info_response obj)
    {
        LitJson.JsonData jd = new LitJson.JsonData();
        if (obj != null)
        {
            jd["city_id"] = (long)obj.city_id;
            {
                jd["event_list"] = new LitJson.JsonData();
                foreach(var i in obj.event_list)
                {
                    // The helper's text is reparsed so each event nests as an object; a null
                    // event_list makes the foreach throw.
                    jd["event_list"].Add(LitJson.JsonMapper.ToObject(AllyEventDataExtend.ToJson(i)));
                }
            }
        }
        return jd.ToJson();
    }
}
