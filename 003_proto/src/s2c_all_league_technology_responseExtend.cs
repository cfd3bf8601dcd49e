/*
 * Builds JSON text for an s2c_all_league_technology_response: error_code plus a tech_list array,
 * one entry per element, each produced by LeagueTechnologyExtend.
 */
using proto.new_message;

public static class s2c_all_league_technology_responseExtend
{
    public static string ToJson(this s2c_all_league_technology_response obj)
    {
        LitJson.JsonData jd = new LitJson.JsonData();
        if (obj != null)
        {
            jd["error_code"] = obj.error_code;
            {
                jd["tech_list"] = new LitJson.JsonData();
                foreach(var i in obj.tech_list)
                {
                    // Each entry is rendered to text and then parsed back by JsonMapper.ToObject,
                    // so it nests as an object; Add turns tech_list into an array.
                    jd["tech_list"].Add(LitJson.JsonMapper.ToObject(LeagueTechnologyExtend.ToJson(i)));
                }
            }
        }
        return jd.ToJson();
    }
}
