using proto.new_message;

/// <summary>
/// Builds JSON text for an s2c_callup_response: error_id, left_time and total_time cast to long,
/// city_id without conversion, then two army arrays and reserve.
/// </summary>
public static class s2c_callup_responseExtend
{
    public static string ToJson(this s2c_callup_response obj)
    {
        LitJson.JsonData jd = new LitJson.JsonData();
        if (obj != null)
        {
            // error_id, left_time and total_time take the long form, while city_id keeps its own
            // type's form.
            jd["error_id"] = (long)obj.error_id;
            jd["city_id"] = obj.city_id;
            jd["left_time"] = (long)obj.left_time;
            jd["total_time"] = (long)obj.total_time;
            {
                jd["reserveservice_list"] = new LitJson.JsonData();
                foreach(var i in obj.reserveservice_list)
                {
                    // Both lists use army_num_infoExtend; each entry's text is reparsed into a
                    // nested object, and a null list makes its foreach throw.
                    jd["reserveservice_list"].Add(LitJson.JsonMapper.ToObject(army_num_infoExtend.ToJson(i)));
                }
            }
            {
                // A separate JsonData is created for this key, so both arrays stay independent
                // even though they share the same element helper.
                jd["calluping_group"] = new LitJson.JsonData();
                foreach(var i in obj.calluping_group)
                {
                    jd["calluping_group"].Add(LitJson.JsonMapper.ToObject(army_num_infoExtend.ToJson(i)));
                }
            }
            jd["reserve"] = obj.reserve;
        }
        return jd.ToJson();
    }
}
