/*
 * Builds JSON text for an s2c_all_technologyinfo_response: error_code plus a tech_list array, one
 * entry per element, each produced by technology_infoExtend.
 */
using proto.new_message;

public static class s2c_all_technologyinfo_responseExtend
{
    public static string ToJson(this s2c_all_technologyinfo_response obj)
    {
        LitJson.JsonData jd = new LitJson.JsonData();
        if (obj != null)
        {
            jd["error_code"] = obj.error_code;
            {
                jd["tech_list"] = new LitJson.JsonData();
                foreach(var i in obj.tech_list)
                {
                    // Each element's text is parsed back into JsonData so the array holds objects,
                    // not strings; foreach needs tech_list to be non-null.
                    jd["tech_list"].Add(LitJson.JsonMapper.ToObject(technology_infoExtend.ToJson(i)));
                }
            }
        }
        return jd.ToJson();
    }
}
