/*
 * Serializes an s2c_refulsh_league_system_tech_response to a JSON object string holding
 * error_code, league_id and a sys_tech array of LeagueTechnology entries.
 */
namespace proto.new_message{
}
public static class s2c_refulsh_league_system_tech_responseExtend
{
    public static string ToJson(this proto.new_message.s2c_refulsh_league_system_tech_response obj)
    {
        LitJson.JsonData jd = new LitJson.JsonData();
        if (obj != null)
        {
            jd["error_code"] = (LitJson.JsonData)obj.error_code;
            jd["league_id"] = (LitJson.JsonData)obj.league_id;
            LitJson.JsonData sys_techJsonArray8 = new LitJson.JsonData();
            // foreach throws if sys_tech is null; each entry is parsed back from its text, so it
            // nests as an object.
            foreach (proto.new_message.LeagueTechnology i in obj.sys_tech)
            {
                sys_techJsonArray8.Add(LitJson.JsonMapper.ToObject(LeagueTechnologyExtend.ToJson(i)));
            }
            jd["sys_tech"] = sys_techJsonArray8;
        }
        return jd.ToJson();
    }
}
