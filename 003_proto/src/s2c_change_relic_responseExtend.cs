using proto.new_message;

/// <summary>
/// Builds JSON text for an s2c_change_relic_response: error_code, city_id as a long, and a pos_list
/// array of nested objects.
/// </summary>
public static class s2c_change_relic_responseExtend
{
    public static string ToJson(this s2c_change_relic_response obj)
    {
        LitJson.JsonData jd = new LitJson.JsonData();
        if (obj != null)
        {
            jd["error_code"] = obj.error_code;
            jd["city_id"] = (long)obj.city_id;
            {
                jd["pos_list"] = new LitJson.JsonData();
                foreach(var i in obj.pos_list)
                {
                    // Each RelicPosInfoExtend text is parsed back into JsonData before Add, so
                    // positions nest as objects; a null pos_list makes the foreach throw.
                    jd["pos_list"].Add(LitJson.JsonMapper.ToObject(RelicPosInfoExtend.ToJson(i)));
                }
            }
        }
        return jd.ToJson();
    }
}
